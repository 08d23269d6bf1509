// The start's typed commands: a public method of controlInici is a click on its button, "type FIELD
// TEXT" types into a field, "wait SECONDS" lets game time pass, "screen" prints what the screen
// shows, "quit" ends the game.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Ordres
{
	/// <summary>
	/// Carries out one command; gives the game time to let pass before the next one.
	/// </summary>
	public static float Executar(controlInici joc, string linia)
	{
		string[] parts = linia.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (parts.Length == 0)
		{
			return 0;
		}
		switch (parts[0])
		{
			case "wait":
				return float.Parse(parts[1], CultureInfo.InvariantCulture);
			case "screen":
				Console.Write(Pantalla(joc));
				return 0;
			case "quit":
				Application.Acabat = true;
				return 0;
			case "type":
				object camp = typeof(controlInici).GetField(parts[1])?.GetValue(joc);
				string text = parts.Length > 2 ? parts[2] : string.Empty;
				Component component = camp as Component ?? (Component)(camp as GameObject)?.GetComponent<InputField>() ?? (camp as GameObject)?.GetComponent<Text>();
				if (component is InputField entrada)
				{
					entrada.text = text;
				}
				else if (component is Text etiqueta)
				{
					etiqueta.text = text;
				}
				else
				{
					Console.WriteLine("no field to type into: " + parts[1]);
				}
				return 0;
		}
		MethodInfo metode = typeof(controlInici).GetMethod(parts[0], BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
		if (metode == null)
		{
			Console.WriteLine("unknown command: " + parts[0]);
			return 0;
		}
		try
		{
			metode.Invoke(joc, null);
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException);
		}
		return 0;
	}

	/// <summary>
	/// Each active object a player would see: the UI with its text or sprite, the sounds playing,
	/// the tank's objects with their place and colour; each camera and each fish with where it faces.
	/// </summary>
	public static string Pantalla(controlInici joc)
	{
		var pantalla = new StringBuilder("--- screen\n");
		GameObject[] objectes = UnityEngine.Object.FindObjectsOfType<GameObject>();
		var cameres = new HashSet<GameObject> { joc.cam, joc.cam2, joc.cam3, joc.cam4, joc.cam5 };
		foreach (GameObject objecte in objectes)
		{
			if (objecte.transform.parent == null)
			{
				Mostrar(pantalla, objecte, objectes, cameres, string.Empty);
			}
		}
		return pantalla.Append("---\n").ToString();
	}

	static void Mostrar(StringBuilder pantalla, GameObject objecte, GameObject[] objectes, HashSet<GameObject> cameres, string sagnat)
	{
		Text text = objecte.GetComponent<Text>();
		InputField entrada = objecte.GetComponent<InputField>();
		Image imatge = objecte.GetComponent<Image>();
		AudioSource so = objecte.GetComponent<AudioSource>();
		Renderer renderer = objecte.GetComponentInChildren<Renderer>();
		string linia = null;
		if (objecte.GetComponent<Rigidbody>() != null)
		{
			linia = objecte.name + " " + objecte.transform.position + (renderer != null ? " " + renderer.material.color : string.Empty);
		}
		else if (so != null)
		{
			linia = objecte.name + (so.isPlaying ? " (playing)" : " (stopped)");
		}
		else if (text != null || entrada != null || imatge != null || Escena.Interficie.Contains(objecte))
		{
			linia = objecte.name + (text != null ? ": \"" + text.text + "\"" : string.Empty) + (entrada != null ? " [" + entrada.text + "]" : string.Empty) + (imatge != null ? " <" + imatge.sprite + ">" : string.Empty);
		}
		if (linia != null)
		{
			if (cameres.Contains(objecte) || objecte.GetComponent<mourePeixos>() != null)
			{
				linia += " facing " + objecte.transform.forward;
			}
			pantalla.Append(sagnat + linia + "\n");
			sagnat += "  ";
		}
		foreach (GameObject fill in objectes)
		{
			if (fill.transform.parent == objecte.transform)
			{
				Mostrar(pantalla, fill, objectes, cameres, sagnat);
			}
		}
	}
}
