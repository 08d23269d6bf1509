/*
 * Tests the tank: the camera cycle and turning, and the steering of bought fishes. It also covers
 * the first extra, which gathers the fishes and then frees them, the single ad after the first
 * start, the fishes' vertical swimming and the rising bubbles.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TancTest
{
	static Partida AmbDosPeixos()
	{
		var partida = new Partida();
		partida.ComprarPeix(0);
		partida.ComprarPeix(1);
		return partida;
	}

	static GameObject Peix(Partida partida, int i)
	{
		return ((GameObject[])partida.Camp("peixosPosats"))[i];
	}

	[Fact]
	public void LesCameresVanUnaDarreraLAltraIGiren()
	{
		var partida = new Partida();
		Assert.True(partida.Veu("cam2"));
		// Each modeCamera moves to the next camera in the order cam2, cam3, cam4, cam5, cam and
		// back to cam2.
		foreach (string camera in new[] { "cam3", "cam4", "cam5", "cam", "cam2" })
		{
			partida.Fer("modeCamera");
			Assert.True(partida.Veu(camera));
		}
		Assert.False(partida.Veu("cam5"));
		Transform cam2 = ((GameObject)partida.Camp("cam2")).transform;
		partida.Fer("OnPointerDown8", "wait 1", "OnPointerUp8", "wait 1");
		// A forward x above 0.7 means that holding the button for a second turned the camera by
		// roughly 45 degrees or more toward +x.
		Assert.True(cam2.forward.x > 0.7f);
		partida.Fer("OnPointerDown9", "wait 1", "OnPointerUp9");
		Assert.True(cam2.forward.z > 0.99f);
	}

	[Fact]
	public void UnPeixGuiatVaCapOnMiraIEsTornaAlSeuNedar()
	{
		var partida = AmbDosPeixos();
		partida.Fer("controlarPeix");
		Assert.True(partida.Veu("canvasControlarPeix"));
		GameObject peix = Peix(partida, 0);
		Assert.True(peix.GetComponent<mourePeixos>().auto);
		// With identity rotation the fish faces +z. The velocity near (4, 0.5, 0) shows that
		// holding the turn for 1.8 seconds left it heading along +x.
		peix.transform.rotation = Quaternion.identity;
		partida.Fer("OnPointerDown3", "wait 1.8", "OnPointerUp3", "OnPointerDown", "wait 0.1");
		Vector3 velocitat = peix.GetComponent<Rigidbody>().velocity;
		Assert.InRange(velocitat.x, 3.9f, 4.1f);
		Assert.InRange(velocitat.y, 0.4f, 0.6f);
		Assert.InRange(velocitat.z, -0.1f, 0.1f);
		partida.Fer("OnPointerUp", "OnPointerDown2", "wait 0.1", "OnPointerUp2");
		Assert.InRange(peix.GetComponent<Rigidbody>().velocity.y, -0.6f, -0.4f);

		// Switching the camera passes control to the second fish and turns the first fish's auto
		// flag off.
		partida.Fer("canviarCam");
		Assert.False(peix.GetComponent<mourePeixos>().auto);
		GameObject segon = Peix(partida, 1);
		Assert.True(segon.GetComponent<mourePeixos>().auto);
		Vector3 primer = peix.transform.forward;
		segon.transform.rotation = Quaternion.identity;
		partida.Fer("goRodar1");
		// Starting from +z, an x of about 0.26 is a turn of about 15 degrees, and the first fish's
		// heading must stay as it was.
		Assert.InRange(segon.transform.forward.x, 0.25f, 0.27f);
		Assert.Equal(primer, peix.transform.forward);
		partida.Fer("goRodar2");
		Assert.InRange(segon.transform.forward.z, 0.99f, 1f);
		partida.Fer("fiControlarPeix");
		Assert.False(segon.GetComponent<mourePeixos>().auto);
		Assert.False(partida.Veu("canvasControlarPeix"));
	}

	[Fact]
	public void LExtra1ReuneixElsPeixosIDespresNedenSols()
	{
		var partida = new Partida();
		partida.Fer("goBotoExtra1");
		Assert.Equal("No fishes available", partida.Text("labelAlerta"));
		partida = AmbDosPeixos();
		partida.Fer("goBotoExtra1", "controlarPeix");
		Assert.Equal("Fishes are moving, wait until they stop", partida.Text("labelAlerta"));
		Assert.False(partida.Veu("canvasControlarPeix"));
		// After 3.9 seconds both fishes must be within 2 units of (25, 8, 0).
		partida.Esperar(3.9f);
		for (int i = 0; i < 2; i++)
		{
			Assert.True((Peix(partida, i).transform.position - new Vector3(25, 8, 0)).magnitude < 2);
		}
		partida.Esperar(1);
		Vector3 lloc = Peix(partida, 0).transform.position;
		partida.Esperar(1);
		// Two seconds after the gathering, the extra1 counter is back to 0 and the fish has moved
		// more than half a unit in the last second.
		Assert.Equal(0, Peix(partida, 0).GetComponent<mourePeixos>().extra1);
		Assert.True((Peix(partida, 0).transform.position - lloc).magnitude > 0.5f);
	}

	[Fact]
	public void DespresDeLaPrimeraEntradaEsVeuUnAnunci()
	{
		var partida = AmbDosPeixos();
		// Exactly one ad line is printed to this game's output.
		Assert.Single(Regex.Matches(partida.Sortida.ToString(), "Ad shown"));
	}

	[Fact]
	public void ElsPeixosPugenIBaixenIlesBombollesPugenFinsALaSuperficie()
	{
		var partida = new Partida();
		Assert.True(partida.Veu("alerta"));
		partida.Fer("ocultarAlerta");
		Assert.False(partida.Veu("alerta"));
		partida.ComprarPeix(0);
		GameObject bombolla = partida.Tanc("bombolla")[0];
		GameObject peix = Peix(partida, 0);
		float baix = float.MaxValue, alt = float.MinValue;
		for (int i = 0; i < 100; i++)
		{
			partida.Esperar(0.1f);
			baix = Math.Min(baix, peix.transform.position.y);
			alt = Math.Max(alt, peix.transform.position.y);
		}
		// Over ten seconds of 0.1-second steps, the fish's height must span more than one unit.
		Assert.True(alt - baix > 1);
		Vector3 cap = peix.transform.forward;
		peix.GetComponent<Rigidbody>().velocity = new Vector3(1, 0, 1);
		partida.Esperar(0.02f);
		// Within 0.02 seconds, the heading must not follow a velocity set from outside.
		Assert.Equal(cap, peix.transform.forward);
		// The first bubble has been destroyed, which makes the Unity object test false, after it
		// rose above 14, and newer bubbles remain in the tank.
		Assert.False(bombolla);
		Assert.True(bombolla.transform.position.y > 14);
		Assert.NotEmpty(partida.Tanc("bombolla"));
	}
}
