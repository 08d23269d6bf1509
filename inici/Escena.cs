// The start's scene: builds in code what the Unity scene would hold and fills the fields of
// controlInici as the inspector would. The start and the tests both call it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Escena
{
	/// <summary>
	/// Each UI object's parent, so that a hidden canvas hides what it holds.
	/// </summary>
	static readonly string pares =
		"canvas1: labelDiners labelNumPeixos labelTemp labelNivell labelPunts canvasBrut cara botoObjecte botoExtra1 botoExtra2; " +
		"canvasComprar: imatge labelValorActual botoValorActual botoComprar butoSell labelNom descripcioPeix canvasDescripcionsPeixos labelDescripcioCorals labelTempsTemp labelTempsGana labelTempsEdad textTempsEdad botoTempsEdad labelEdadCoral botoPosicionar botoDiners butoDiners2 canvasTF; " +
		"canvasDescripcionsPeixos: labelFood labelTempS labelRe; labelTempsGana: labelhoresGana; labelTempsTemp: labelhoresTemp; " +
		"labelTempsEdad: labelhoresEdad imatgeEdad; labelEdadCoral: labelhoresCoral; canvasTF: nomTF; canvasSetts: botoSo botoAds botoExtres; " +
		"canvasSocial: canvasRanking; canvasPremium: labelEmail labelNick labelEmail2 labelNom2; canvasPremi: premi; alerta: labelAlerta";

	static readonly string amagats = "alerta canvasWait canvasPremi canvasPremium canvasSetts canvasSocial canvasRanking canvasTF canvasPromocio canvasExtras canvasControlarPeix butoFiControlaPeix cam cam3 cam4 cam5";
	static readonly string ambText = "labelDescripcioCorals botoDiners labelAlerta butoDiners2 labelFood labelTempS labelRe";
	static readonly string ambImatge = "botoSo imatge canvasBrut cara labelTempsTemp labelTempsEdad labelTempsGana labelEdadCoral botoAds botoExtres";
	static readonly Dictionary<string, int> midesSprites = new Dictionary<string, int> { ["imatgesBruticia"] = 4, ["arrayTemp"] = 4, ["arrayGana"] = 4, ["arrayRip"] = 4, ["arrayEdad"] = 5 };

	/// <summary>
	/// The objects made for controlInici's fields, which the screen shows as a player sees them.
	/// </summary>
	public static readonly HashSet<GameObject> Interficie = new HashSet<GameObject>();

	/// <summary>
	/// A new game, as a new run of the Unity player: the scripts' static fields as they start.
	/// </summary>
	public static controlInici Construir()
	{
		Motor.Reiniciar();
		foreach (Type tipus in typeof(controlInici).Assembly.GetTypes())
		{
			foreach (FieldInfo camp in tipus.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!camp.IsLiteral && !camp.IsInitOnly)
				{
					object valor = camp.GetValue(null);
					camp.SetValue(null, valor is Array taula ? Array.CreateInstance(taula.GetType().GetElementType(), taula.Length) : camp.FieldType.IsValueType ? Activator.CreateInstance(camp.FieldType) : null);
				}
			}
		}
		Interficie.Clear();
		Caixa("terra", new Vector3(0, -3, 0), new Vector3(80, 1, 80)).tag = "terra";
		Caixa("superficie", new Vector3(0, 15.5f, 0), new Vector3(80, 1, 80));
		Caixa("paret", new Vector3(40.5f, 6, 0), new Vector3(1, 18, 80));
		Caixa("paret", new Vector3(-40.5f, 6, 0), new Vector3(1, 18, 80));
		Caixa("paret", new Vector3(0, 6, 40.5f), new Vector3(80, 18, 1));
		Caixa("paret", new Vector3(0, 6, -40.5f), new Vector3(80, 18, 1));
		var bombolla = Cos(Motor.Prefab("bombolla"), new Vector3(0.4f, 0.4f, 0.4f), false);
		bombolla.AddComponent<MeshRenderer>();
		bombolla.AddComponent<destruirBombolla>();
		var spawner = new GameObject("spawnerBombolles");
		spawner.transform.position = new Vector3(20, -2, 20);
		spawner.AddComponent<spawnedBombolla>().bombolla = bombolla;

		var joc = new GameObject("controlInici");
		joc.SetActive(false);
		controlInici control = joc.AddComponent<controlInici>();
		var perNom = new Dictionary<string, GameObject>();
		foreach (FieldInfo camp in typeof(controlInici).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
		{
			object valor = Valor(camp, perNom);
			if (valor != null)
			{
				camp.SetValue(control, valor);
			}
		}
		string mapa = pares + "; canvasRanking:";
		for (int i = 1; i <= 10; i++)
		{
			mapa += " rankingNick" + i + " rankingValor" + i;
		}
		foreach (string grup in mapa.Split(';'))
		{
			string[] parts = grup.Split(':');
			foreach (string fill in parts[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				perNom[fill].transform.parent = perNom[parts[0].Trim()].transform;
			}
		}
		foreach (string nom in amagats.Split(' '))
		{
			perNom[nom].SetActive(false);
		}
		joc.SetActive(true);
		return control;
	}

	/// <summary>
	/// What the inspector would hold for one public field of controlInici.
	/// </summary>
	static object Valor(FieldInfo camp, Dictionary<string, GameObject> perNom)
	{
		string nom = camp.Name;
		Type tipus = camp.FieldType;
		if (tipus == typeof(Sprite))
		{
			return new Sprite(nom);
		}
		if (tipus == typeof(Sprite[]))
		{
			var sprites = new Sprite[midesSprites.TryGetValue(nom, out int mida) ? mida : nom == "imatgesPeixos" ? 24 : 10];
			for (int i = 0; i < sprites.Length; i++)
			{
				sprites[i] = new Sprite(nom + "[" + i + "]");
			}
			return sprites;
		}
		if (tipus == typeof(int[]) || tipus == typeof(string[]))
		{
			int n = nom.Contains("Peix") ? 24 : 10;
			var valors = Array.CreateInstance(tipus.GetElementType(), n);
			for (int i = 0; i < n; i++)
			{
				valors.SetValue(Cataleg(nom, i), i);
			}
			return valors;
		}
		if (nom == "peixos" || nom == "corals")
		{
			var prefabs = new GameObject[nom == "peixos" ? 24 : 10];
			for (int i = 0; i < prefabs.Length; i++)
			{
				prefabs[i] = nom == "peixos" ? Peix(i) : Coral(i);
			}
			return prefabs;
		}
		if (nom == "rexp" || nom == "repa")
		{
			GameObject recompensa = Motor.Prefab(nom);
			var text = new GameObject("text");
			text.transform.parent = recompensa.transform;
			text.AddComponent<Text>().text = nom == "rexp" ? "+1 xp" : "+10 $";
			text.AddComponent<CanvasRenderer>();
			text.AddComponent<din>().canvas = recompensa;
			return recompensa;
		}
		var objecte = new GameObject(nom);
		perNom[nom] = objecte;
		if (nom == "spawnerMenja")
		{
			objecte.transform.position = new Vector3(10, 5, -10);
			GameObject menjar = Cos(Motor.Prefab("menjar"), new Vector3(0.5f, 0.5f, 0.5f), false);
			menjar.tag = "menjar";
			menjar.AddComponent<MeshRenderer>();
			objecte.AddComponent<spawnerMenjar>().menjar = menjar;
			return objecte;
		}
		Interficie.Add(objecte);
		if (tipus == typeof(Text) || (" " + ambText + " ").Contains(" " + nom + " "))
		{
			return tipus == typeof(GameObject) ? Amb<Text>(objecte) : objecte.AddComponent<Text>();
		}
		if (tipus == typeof(Image) || (" " + ambImatge + " ").Contains(" " + nom + " "))
		{
			return tipus == typeof(GameObject) ? Amb<Image>(objecte) : objecte.AddComponent<Image>();
		}
		if (tipus == typeof(InputField))
		{
			return objecte.AddComponent<InputField>();
		}
		if (tipus == typeof(AudioSource))
		{
			return objecte.AddComponent<AudioSource>();
		}
		return objecte;
	}

	static GameObject Amb<T>(GameObject objecte) where T : Component, new()
	{
		objecte.AddComponent<T>();
		return objecte;
	}

	/// <summary>
	/// The catalogue, as plain placeholder values.
	/// </summary>
	static object Cataleg(string nom, int i)
	{
		switch (nom)
		{
			case "preusPeixos":
			case "preusCorals": return 100 + 50 * i;
			case "fsPeixos": return 1 + i % 3;
			case "tsPeixos": return 1 + (i + 1) % 3;
			case "rePeixos": return 1 + i % 4;
			case "nomsPeixos": return "Fish " + (i + 1);
			case "nomsCorals": return "Coral " + (i + 1);
			default: return "Coral " + (i + 1) + ", a placeholder description";
		}
	}

	static GameObject Caixa(string nom, Vector3 lloc, Vector3 mida)
	{
		var caixa = new GameObject(nom);
		caixa.transform.position = lloc;
		caixa.transform.localScale = mida;
		caixa.AddComponent<BoxCollider>();
		return caixa;
	}

	static GameObject Cos(GameObject objecte, Vector3 mida, bool cinematic)
	{
		objecte.transform.localScale = mida;
		objecte.AddComponent<Rigidbody>().isKinematic = cinematic;
		objecte.AddComponent<BoxCollider>();
		return objecte;
	}

	static GameObject Peix(int i)
	{
		GameObject peix = Cos(Motor.Prefab("peix" + (i + 1)), new Vector3(1, 1, 1), false);
		peix.AddComponent<mourePeixos>();
		var cos = new GameObject("cos");
		cos.transform.parent = peix.transform;
		cos.AddComponent<SkinnedMeshRenderer>();
		return peix;
	}

	static GameObject Coral(int i)
	{
		GameObject coral = Cos(Motor.Prefab("coral" + (i + 1)), new Vector3(1, 1, 1), true);
		coral.tag = "coral";
		if (i == 8)
		{
			coral.AddComponent<posicionarSpirographis>();
			var cos = new GameObject("cos");
			cos.transform.parent = coral.transform;
			cos.AddComponent<SkinnedMeshRenderer>();
		}
		else
		{
			coral.AddComponent<posicionar>();
			coral.AddComponent<MeshRenderer>();
		}
		return coral;
	}
}
