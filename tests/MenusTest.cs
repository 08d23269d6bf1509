/*
 * Drives the menus: the ranking built from the players on the server, and the settings whose sound
 * and ad choices carry into the next start. It also covers the profile, where the name and email
 * change, the payment link carries the email and a promotion appears on some openings of the
 * normal canvas.
 */
using System;
using UnityEngine;
using Xunit;

public class MenusTest
{
	[Fact]
	public void ElRanquingMostraElsDeuMillorsAmbElSeuValor()
	{
		var partida = new Partida();
		for (int i = 0; i < 10; i++)
		{
			// Ten rivals with 400 to 409 coins fill the ranking, and the player's 1000000 coins
			// put it first.
			Entorn.Magatzem.jugadors.Add(new Jugador { idUser = 100000 + i, nick = "rival" + i, diners = 400 + i });
		}
		Entorn.Magatzem.jugadors.Find(j => j.idUser == Dades.idUser).diners = 1000000;
		partida.Fer("obrirSocial", "wait 1");
		Assert.True(partida.Veu("canvasRanking"));
		Assert.Equal(Dades.nick, partida.Text("rankingNick1"));
		Assert.Equal("$1000000", partida.Text("rankingValor1"));
		for (int i = 2; i <= 10; i++)
		{
			Assert.StartsWith("$", partida.Text("rankingValor" + i));
			// Each value must not exceed the one above it, so the list runs in non-increasing
			// order of coins.
			Assert.True(int.Parse(partida.Text("rankingValor" + i).Substring(1)) <= int.Parse(partida.Text("rankingValor" + (i - 1)).Substring(1)));
		}
		partida.Fer("tancarSocial");
		Assert.False(partida.Veu("canvasSocial"));
	}

	[Fact]
	public void ElsAjustsTreuenSoAnuncisIExtresIElJocEsTanca()
	{
		var partida = new Partida();
		var melodia = (AudioSource)partida.Camp("melodia");
		Assert.True(melodia.isPlaying);
		partida.Fer("obrirSetts", "posarSo", "treureAds", "wait 0.1");
		Assert.True(partida.Veu("canvasSetts"));
		Assert.False(melodia.isPlaying);
		Assert.Equal("soOff", partida.Imatge("botoSo"));
		// Two toggles of the extras leave the first extra hidden, and a third toggle shows the
		// second extra.
		partida.Fer("mostrarExtras", "mostrarExtras");
		Assert.False(partida.Veu("botoExtra1"));
		partida.Fer("mostrarExtras");
		Assert.True(partida.Veu("botoExtra2"));
		partida.Fer("tancarSetts", "sortir");
		Assert.False(partida.Veu("canvasSetts"));
		Assert.True(Application.Acabat);

		// Each Partida captures console output only from its own start, so the missing ad line
		// applies to the second game alone.
		var segona = new Partida(partida.Prefs);
		segona.Esperar(1);
		Assert.False(((AudioSource)segona.Camp("melodia")).isPlaying);
		Assert.DoesNotContain("Ad shown", segona.Sortida.ToString());
	}

	[Fact]
	public void ElPerfilCanviaNomICorreuIEnsenyaLaPromocio()
	{
		var partida = new Partida();
		int jugador = Dades.idUser;
		partida.Fer("obrirPremium");
		Assert.Equal(Dades.email, partida.Text("labelEmail2"));
		Assert.Equal(Dades.nick, partida.Text("labelNom2"));
		partida.Fer("canviarNom");
		Assert.Equal("Must enter a valid name", partida.Text("labelAlerta"));
		partida.Fer("canviarEmail");
		Assert.Equal("Must enter a valid email", partida.Text("labelAlerta"));
		partida.Fer("type labelNick Dory", "canviarNom", "wait 1", "type labelEmail dory@example.com", "canviarEmail", "wait 1");
		partida.Fer("tancarPremium", "obrirPremium", "obrirComrarCoinsWeb");
		Assert.Equal("Dory", partida.Text("labelNom2"));
		Assert.Equal("dory@example.com", partida.Text("labelEmail2"));
		Assert.Contains("payment.php?email=dory@example.com", partida.Sortida.ToString());
		partida.Fer("tancarPremium");
		for (int obertura = 1; obertura <= 8; obertura++)
		{
			partida.Fer("mostrarCanvasNormal");
			// The promotion must show on the first and eighth of these openings and on no other.
			Assert.Equal(obertura == 1 || obertura == 8, partida.Veu("canvasPromocio"));
			partida.Fer(partida.Veu("canvasPromocio") ? "tancarPromocio" : "wait 0", "mostrarCanvasNormal");
		}

		// A new start from the same prefs keeps the player id and the changed nick.
		new Partida(partida.Prefs);
		Assert.Equal(jugador, Dades.idUser);
		Assert.Equal("Dory", Dades.nick);
	}
}
