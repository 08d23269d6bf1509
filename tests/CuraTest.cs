/*
 * Plays one round of tank care with two fishes. A temperature fix first fails while requests fail,
 * then pays. A cleaning and a feeding follow, and the feeding raises the level and shows a prize.
 * The test then checks that repeating an action only brings an alert and that the food is eaten
 * within a minute.
 */
using System;
using UnityEngine;
using Xunit;

public class CuraTest
{
	[Fact]
	public void CuidarElTancPagaPujaDeNivellIElsPeixosEsMengenElMenjar()
	{
		var partida = new Partida();
		partida.ComprarPeix(0);
		partida.ComprarPeix(1);
		partida.Esperar(0.1f);
		Assert.Equal("caraTrista", partida.Imatge("cara"));
		// With requests sent to a path the server does not serve, the wait canvas must end hidden
		// after the attempt.
		partida.SenseServidor(() => partida.Fer("treureTemp", "wait 1"));
		Assert.False(partida.Veu("canvasWait"));
		partida.Fer("treureTemp", "wait 1.1");
		Assert.Equal("510", partida.Text("labelDiners"));
		Assert.Equal("1/3", partida.Text("labelPunts"));
		Assert.Equal("22 ºC", partida.Text("labelTemp"));
		GameObject[] objectes = UnityEngine.Object.FindObjectsOfType<GameObject>();
		Assert.Contains(objectes, o => o.name == "rexp(Clone)");
		Assert.Contains(objectes, o => o.name == "repa(Clone)");
		partida.Fer("treureBrut", "wait 1");
		Assert.Equal("520", partida.Text("labelDiners"));
		Assert.Equal("imatgesBruticia[0]", partida.Imatge("canvasBrut"));
		partida.Fer("triarDonarMenjar", "wait 1");
		Assert.Equal("2", partida.Text("labelNivell"));
		// From 520 the feeding adds 110, and the prize shown below accounts for 100 of it. Points
		// start again at 0/6 for level 2.
		Assert.Equal("630", partida.Text("labelDiners"));
		Assert.Equal("0/6", partida.Text("labelPunts"));
		Assert.True(partida.Veu("canvasPremi"));
		Assert.Equal("100", partida.Text("premi"));
		Assert.Equal(2, Entorn.Magatzem.jugadors.Find(j => j.idUser == Dades.idUser).nivell);
		Assert.NotEmpty(partida.Tanc("menjar"));
		partida.Fer("ocultarPremi", "treureTemp");
		Assert.Equal("Water temperature is Ok", partida.Text("labelAlerta"));
		partida.Fer("treureBrut");
		Assert.Equal("clean not needed", partida.Text("labelAlerta"));

		partida.Esperar(60);
		Assert.Empty(partida.Tanc("menjar"));
		Assert.False(partida.Veu("canvasPremi"));
		Assert.Equal("caraContenta", partida.Imatge("cara"));
		// Feeding again puts new food in the tank but leaves the coins at 630.
		partida.Fer("triarDonarMenjar", "wait 1");
		Assert.NotEmpty(partida.Tanc("menjar"));
		Assert.Equal("630", partida.Text("labelDiners"));
	}
}
