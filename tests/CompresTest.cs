/*
 * Tests buying, placing, inspecting, renaming, moving and selling fish and corals by driving a
 * Partida through named actions and waits, then reading the tank, UI texts, images and the
 * in-memory server records in Entorn.Magatzem. Color reads a piece's tint from the first Renderer
 * in it or its children, and the tests use it to see whether a coral or an inventory selection is
 * shown red or white. Each test starts from a new Partida, and two of them build a second one from
 * the first's Prefs to check what is kept after a reload.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class CompresTest
{
	/// <summary>
	/// Internal and static because MoureCoralTest also reads coral tints through it.
	/// </summary>
	internal static Color Color(GameObject objecte)
	{
		return objecte.GetComponentInChildren<Renderer>().material.color;
	}

	[Fact]
	public void DosPeixosCompratsNedenAlTanc()
	{
		var partida = new Partida();
		var posats = (GameObject[])partida.Camp("peixosPosats");
		partida.Fer("mostrarObjecte", "botoPeixos", "goComprarPeix", "wait 0.02");
		Vector3 inici = posats[0].transform.position;
		partida.Fer("wait 1", "mostrarObjecte", "botoPeixos", "sumarIndex", "goComprarPeix", "wait 0.02");
		// More than a second later, with a second purchase in between, the first fish is still
		// exactly where it appeared.
		Assert.Equal(inici, posats[0].transform.position);
		partida.Esperar(1);
		Assert.Equal("2/10", partida.Text("labelNumPeixos"));
		Assert.False(partida.Veu("canvasComprar"));
		// The pattern ends in '(' so that peix1 cannot also match a longer name such as peix10,
		// since Tanc("peix") matches every fish.
		GameObject peix = Assert.Single(partida.Tanc("peix2("));
		Assert.Single(partida.Tanc("peix1("));
		Vector3 abans = peix.transform.position;
		partida.Esperar(1);
		Assert.NotEqual(abans, peix.transform.position);
	}

	[Fact]
	public void LaCompraDemanaDinersILloc()
	{
		var partida = new Partida();
		// Fish 23 is the one the shop lists at 1250, more than the 500 a new player has, so
		// nothing may be added to the tank.
		partida.ComprarPeix(23);
		Assert.Equal("Not enough money", partida.Text("labelAlerta"));
		Assert.Empty(partida.Tanc("peix"));
		partida.Fer("ocultarAlerta");
		partida.ComprarPeix(0);
		// The repeat purchase runs with the server unreachable: it must add no fish and must not
		// leave the waiting canvas up.
		partida.SenseServidor(() => partida.ComprarPeix(0));
		Assert.Single(partida.Tanc("peix"));
		Assert.False(partida.Veu("canvasWait"));
		for (int i = 0; i < 9; i++)
		{
			partida.ComprarPeix(0);
		}
		Assert.Equal("10/10", partida.Text("labelNumPeixos"));
		Assert.False(partida.Veu("alerta"));
		// The eleventh purchase is refused for space, and the tank keeps exactly 10 fish.
		partida.ComprarPeix(0);
		Assert.Equal("Aquarium is at full capacity", partida.Text("labelAlerta"));
		Assert.Equal(10, partida.Tanc("peix").Length);
	}

	[Fact]
	public void UnCoralEsColocaIEsCompraOnEs()
	{
		var partida = new Partida();
		// Three presses forward select the fourth coral, which is why the bought piece is later
		// found as coral4.
		partida.Fer("mostrarObjecte", "botoCorals", "sumarIndex", "sumarIndex", "sumarIndex", "goComprarPeix", "wait 0.1");
		var coral = (GameObject)partida.Camp("instancia");
		Assert.True(partida.Veu("canvasPosicionar"));
		// The coral being placed turns red after a move inward and white again after moving back
		// out.
		Assert.Equal(UnityEngine.Color.white, Color(coral));
		partida.Fer("posicionarEndins", "wait 0.1");
		Assert.Equal(UnityEngine.Color.red, Color(coral));
		partida.Fer("posicionarEnfora", "posicionarDreta", "posicionarAmunt", "posicionarAvall", "posicionarEsquerre", "posicionarDreta", "wait 0.1");
		Assert.Equal(UnityEngine.Color.white, Color(coral));
		CultureInfo cultura = CultureInfo.CurrentCulture;
		// Swedish culture writes a comma as the decimal separator, so saving under it checks that
		// the position sent to the server does not follow the current culture; the server reads
		// numbers with the invariant culture.
		CultureInfo.CurrentCulture = new CultureInfo("sv-SE");
		partida.Fer("goGuardarPosicio");
		CultureInfo.CurrentCulture = cultura;
		partida.Fer("wait 1");
		GameObject comprat = Assert.Single(partida.Tanc("coral4("));
		Assert.Equal(new Vector3(-3, -2, -6), comprat.transform.position);
		// With coral 4 bought, the count label shows a capacity of 20, where a new player's shows
		// 10.
		Assert.Equal("0/20", partida.Text("labelNumPeixos"));

		// Cancelling a second coral with borrarInstancia must leave only the first in the tank and
		// bring the shop back.
		partida.Fer("mostrarObjecte", "botoCorals", "goComprarPeix", "wait 0.1", "borrarInstancia", "wait 0.1");
		Assert.Single(partida.Tanc("coral"));
		Assert.True(partida.Veu("canvasComprar"));
	}

	[Fact]
	public void LInventariMostraElsPeixosIElsCorals()
	{
		var partida = new Partida();
		partida.Fer("mostrarInventari");
		Assert.Equal("No fishes available", partida.Text("labelAlerta"));
		partida.ComprarPeix(0);
		partida.ComprarPeix(1);
		// The second fish is selected, and the tint checks below show it red and the other fish
		// white.
		partida.Fer("mostrarInventari", "sumarIndex");
		GameObject[] peixos = partida.Tanc("peix");
		Assert.Equal(UnityEngine.Color.white, Color(peixos[0]));
		Assert.Equal(UnityEngine.Color.red, Color(peixos[1]));
		Assert.Equal(Dades.arrayPeixos[1].nom, partida.Text("labelNom"));
		Assert.Equal("arrayGana[1]", partida.Imatge("labelTempsGana"));
		Assert.Equal("arrayTemp[0]", partida.Imatge("labelTempsTemp"));
		Assert.Equal("arrayEdad[0]", partida.Imatge("labelTempsEdad"));
		// These agree with the test server's record for a new fish: gana 120 over ganaHora 5 gives
		// 24, temp 150 over tempHora 5 gives 30, edad 10 over edadHora 2 gives 5, and 18 is the
		// player's temp.
		Assert.Equal("24 hrs to death", partida.Text("labelhoresGana"));
		Assert.Equal("18 ºC - 30 hrs to death", partida.Text("labelhoresTemp"));
		Assert.Equal("5 hrs Old", partida.Text("labelhoresEdad"));
		Assert.Equal("30", partida.Text("labelValorActual"));
		partida.Fer("botoPeixos");
		Assert.Equal(Dades.arrayPeixos[0].nom, partida.Text("labelNom"));
		partida.Fer("botoCorals");
		Assert.Equal("You do not have any Coral yet! Buy one at Shop", partida.Text("labelAlerta"));

		partida.Fer("mostrarObjecte", "mostrarObjecte", "botoCorals", "goComprarPeix", "wait 0.1", "goGuardarPosicio", "wait 1");
		partida.Fer("mostrarInventari", "botoCorals");
		Assert.Equal("Coral 1", partida.Text("labelDescripcioCorals"));
		Assert.Equal("5 hrs", partida.Text("labelhoresCoral"));
		Assert.Equal("arrayRip[0]", partida.Imatge("labelEdadCoral"));
		// The sell button is hidden while a coral is shown, and the coral on view is tinted red.
		Assert.False(partida.Veu("butoSell"));
		Assert.Equal(UnityEngine.Color.red, Color(partida.Tanc("coral1(")[0]));
	}

	[Fact]
	public void UnPeixReanomenatGuardaElNom()
	{
		var partida = new Partida();
		partida.ComprarPeix(0);
		// Confirming an empty name leaves the name field's canvas open.
		partida.Fer("mostrarInventari", "mosrtarTF", "type nomTF", "cambiarNom", "wait 1");
		Assert.True(partida.Veu("canvasTF"));
		partida.Fer("type nomTF Nemo", "cambiarNom", "wait 1");
		Assert.False(partida.Veu("canvasTF"));
		Assert.Equal("Nemo", partida.Text("labelNom"));

		// A second game built from the same Prefs must load the new name, so the rename has to
		// reach the server's record, not only the label.
		new Partida(partida.Prefs);
		Assert.Equal("Nemo", Dades.arrayPeixos[0].nom);
	}

	[Fact]
	public void VendreElDarrerPeixBuidaElTancIPagaElSeuValor()
	{
		var partida = new Partida();
		partida.ComprarPeix(0);
		partida.ComprarPeix(0);
		// The second fish is sold while the camera has been attached to a fish; afterwards the
		// camera's parent must be the one fish left.
		partida.Fer("controlarPeix", "canviarCam", "fiControlarPeix", "mostrarInventari", "sumarIndex", "sell", "wait 1");
		GameObject peix = Assert.Single(partida.Tanc("peix"));
		Assert.Equal(peix.transform, ((GameObject)partida.Camp("cam")).transform.parent);
		partida.Fer("mostrarInventari");
		Assert.Equal("20", partida.Text("labelValorActual"));
		partida.Fer("sell", "wait 1");
		Assert.Empty(partida.Tanc("peix"));
		// 540 is the starting 500 plus 20 for each of the two fish sold, because the test server
		// charges nothing for a purchase and adds the sent value on a sale.
		Assert.Equal("540", partida.Text("labelDiners"));
		Assert.Equal("0/10", partida.Text("labelNumPeixos"));
		Assert.Equal(0, Entorn.Magatzem.peixos.Count(p => p.idUser == Dades.idUser));
	}
}

public class MoureCoralTest
{
	[Fact]
	public void UnCoralPropiMogutEsQuedaOnEsDeixaIRenunciarElTornaAlSeuLloc()
	{
		var partida = new Partida();
		partida.ComprarPeix(0);
		partida.Fer("mostrarObjecte", "botoCorals", "goComprarPeix", "wait 0.1", "goGuardarPosicio", "wait 1");
		// posicionar2 picks up the owned coral; two moves right and a save must put it at (-5, -2,
		// -5), both in the tank and in the server's record.
		partida.Fer("mostrarInventari", "botoCorals", "posicionar2", "posicionarDreta", "posicionarDreta", "goGuardarPosicio", "wait 1");
		GameObject coral = Assert.Single(partida.Tanc("coral"));
		Assert.Equal(new Vector3(-5, -2, -5), coral.transform.position);
		Assert.False(partida.Veu("canvasComprar"));
		Assert.Equal(-5, Assert.Single(Entorn.Magatzem.corals, c => c.idUser == Dades.idUser).z);

		// Buying a fish afterwards must not move the saved coral.
		partida.ComprarPeix(0);
		coral = Assert.Single(partida.Tanc("coral"));
		Assert.Equal(new Vector3(-5, -2, -5), coral.transform.position);
		partida.Fer("mostrarInventari", "botoCorals", "posicionar2", "posicionarAmunt", "borrarInstancia", "wait 0.1");
		// After a move is cancelled, the same coral object must still exist and be back at its
		// saved spot.
		Assert.True(coral);
		Assert.Equal(new Vector3(-5, -2, -5), coral.transform.position);

		partida = new Partida(partida.Prefs);
		partida.Fer("mostrarInventari", "botoCorals", "posicionar2", "wait 0.1");
		// After a reload, picking the coral up again shows it white.
		Assert.Equal(Color.white, CompresTest.Color(Assert.Single(partida.Tanc("coral"))));
	}
}
