// The tests' helpers: the server stand-in on a free loopback port, with http_proxy pointing the
// game at it, and one game built by the start's own scene and driven by the start's commands.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Entorn
{
	public static readonly Magatzem Magatzem = new Magatzem();
	public static readonly string Url;

	static Entorn()
	{
		var sonda = new TcpListener(IPAddress.Loopback, 0);
		sonda.Start();
		Url = "http://127.0.0.1:" + ((IPEndPoint)sonda.LocalEndpoint).Port;
		sonda.Stop();
		Environment.SetEnvironmentVariable("http_proxy", Url);
		Environment.SetEnvironmentVariable("no_proxy", null);
		Environment.SetEnvironmentVariable("NO_PROXY", null);
		Servidor.Crear(Url, Magatzem).StartAsync().Wait();
	}
}

public class Partida
{
	public readonly controlInici joc;
	public readonly string Prefs;
	public readonly StringWriter Sortida = new StringWriter();

	/// <summary>
	/// Starts the game with the preferences of that file, or a new one, and lets it sign in.
	/// </summary>
	public Partida(string prefs = null)
	{
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "aquari-" + Guid.NewGuid().ToString("N") + ".json");
		_ = Entorn.Url;
		Console.SetOut(Sortida);
		PlayerPrefs.Fitxer = Prefs;
		joc = Escena.Construir();
		Esperar(1);
	}

	/// <summary>
	/// Types the commands as a player would at the start.
	/// </summary>
	public void Fer(params string[] ordres)
	{
		foreach (string ordre in ordres)
		{
			Esperar(Ordres.Executar(joc, ordre));
		}
	}

	/// <summary>
	/// Opens the shop on the fish tab, goes to that fish and buys it.
	/// </summary>
	public void ComprarPeix(int index)
	{
		Fer("mostrarObjecte", "botoPeixos");
		for (int i = 0; i < index; i++)
		{
			Fer("sumarIndex");
		}
		Fer("goComprarPeix", "wait 1");
	}

	/// <summary>
	/// Plays while the game's requests fail: the server stand-in answers 404 to a path it does not serve.
	/// </summary>
	public void SenseServidor(Action jugar)
	{
		string url = Dades.url;
		Dades.url += "/fora";
		jugar();
		Dades.url = url;
	}

	/// <summary>
	/// Lets game time pass; each request is answered before the next frame.
	/// </summary>
	public void Esperar(float segons)
	{
		float fi = Motor.Temps + segons - Motor.Pas / 2;
		while (Motor.Temps < fi)
		{
			for (int i = 0; WWW.Pendents > 0 && i < 10000; i++)
			{
				Thread.Sleep(1);
			}
			Motor.Frame();
		}
	}

	public object Camp(string nom)
	{
		return typeof(controlInici).GetField(nom, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(joc);
	}

	public string Text(string nom)
	{
		object camp = Camp(nom);
		GameObject objecte = camp as GameObject;
		if (objecte != null && objecte.GetComponent<InputField>() != null)
		{
			return objecte.GetComponent<InputField>().text;
		}
		return camp is InputField entrada ? entrada.text : ((camp as Text) ?? objecte.GetComponent<Text>()).text;
	}

	public string Imatge(string nom)
	{
		return ((GameObject)Camp(nom)).GetComponent<Image>().sprite.name;
	}

	public bool Veu(string nom)
	{
		return ((GameObject)Camp(nom)).activeInHierarchy;
	}

	/// <summary>
	/// The tank's objects whose name starts so, as the screen lists them.
	/// </summary>
	public GameObject[] Tanc(string nom)
	{
		return Array.FindAll(UnityEngine.Object.FindObjectsOfType<GameObject>(), o => o.name.StartsWith(nom) && o.GetComponent<Rigidbody>() != null);
	}
}
