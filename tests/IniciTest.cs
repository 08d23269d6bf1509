/*
 * Checks that the first start registers a player with 500 coins, level 1 and no fishes. A second
 * start from the same prefs file signs in as the saved player without adding one, and a rejected
 * sign-in shows an alert and keeps the shop closed.
 */
using UnityEngine;
using Xunit;

public class IniciTest
{
	[Fact]
	public void LaPrimeraEntradaRegistraIUnaAltraEntraPelCorreuDesat()
	{
		var partida = new Partida();
		Assert.Equal("500", partida.Text("labelDiners"));
		Assert.Equal("0/10", partida.Text("labelNumPeixos"));
		Assert.Equal("18ºC", partida.Text("labelTemp"));
		Assert.Equal("1", partida.Text("labelNivell"));
		Assert.Equal("0/3", partida.Text("labelPunts"));
		Assert.Equal("imatgesBruticia[1]", partida.Imatge("canvasBrut"));
		Assert.Equal(Entorn.Url, PlayerPrefs.GetString("url"));
		int jugador = Dades.idUser;
		int jugadors = Entorn.Magatzem.jugadors.Count;

		var segona = new Partida(partida.Prefs);
		Assert.Equal(jugadors, Entorn.Magatzem.jugadors.Count);
		Assert.Equal(jugador, Dades.idUser);
		Assert.Equal("0/10", segona.Text("labelNumPeixos"));
	}

	[Fact]
	public void UnaEntradaRebutjadaAvisaIDeixaLaBotigaTancada()
	{
		var prova = new Partida();
		// The saved email is changed in the first game's prefs before the second start reads them.
		PlayerPrefs.SetString("email", "nobody");
		var partida = new Partida(prova.Prefs);
		Assert.Equal("No Internet connection, game is not initialized", partida.Text("labelAlerta"));
		Assert.True(partida.Veu("alerta"));
		partida.Fer("mostrarObjecte");
		Assert.False(partida.Veu("canvasComprar"));
	}
}
