// Stand-in for the game's web server (its scripts under /fish/): plain records in memory, answering
// what src/controlInici.cs sends with the fields that it reads. It applies what a request says and
// no game economy of its own: it charges no price, ages and starves nothing, and pro stays 0.
using System.Globalization;
using System.Text.Json;

public class Jugador
{
	public int idUser, diners, temp, pro, nivell, capacitat, punts, bruticia;
	public string email, nick;
}

public class PeixDesat
{
	public int idPeix, idUser, codiPeix, gana, tempHora, edadHora, ganaHora, tempDeMort, temp, valorActual, edad, reval;
	public string nom, descripcio;
}

public class CoralDesat
{
	public int idCoral, codiCoral, idUser, actiu, edad;
	public float x, y, z;
	public string descripcio;
}

/// <summary>
/// The server's records.
/// </summary>
public class Magatzem
{
	public readonly List<Jugador> jugadors = new List<Jugador>();
	public readonly List<PeixDesat> peixos = new List<PeixDesat>();
	public readonly List<CoralDesat> corals = new List<CoralDesat>();
	public int darrerId;
}

public static class Servidor
{
	static readonly JsonSerializerOptions opcions = new JsonSerializerOptions { IncludeFields = true };

	public static WebApplication Crear(string url, Magatzem m)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.WebHost.UseUrls(url);
		builder.Logging.ClearProviders();
		WebApplication app = builder.Build();
		object ok = new { status = "ok" };
		object error = new { status = "error" };

		app.MapGet("/fish/comprobarServidor.php", () => Json(m, () => new { status = "ok", dades = new[] { new { idServidor = 1, url, ple = "0", numPlayers = m.jugadors.Count } } }));
		Post(app, m, "registreSenseEmail", f =>
		{
			var j = new Jugador { idUser = ++m.darrerId, email = Guid.NewGuid().ToString("N"), diners = 500, nivell = 1, capacitat = 10, temp = 18, bruticia = 80 };
			j.nick = "player" + j.idUser;
			m.jugadors.Add(j);
			return Login(m, j, url);
		});
		Post(app, m, "login", f => Login(m, m.jugadors.Find(j => j.email == f["email"]), url));
		Post(app, m, "comprarPeix", f =>
		{
			Jugador j = Jugador(m, f);
			if (j == null)
			{
				return error;
			}
			int id = ++m.darrerId;
			m.peixos.Add(new PeixDesat { idPeix = id, idUser = j.idUser, codiPeix = Enter(f, "codiPeix"), gana = 120, tempHora = 5, edadHora = 2, ganaHora = 5, tempDeMort = 20, temp = 150, edad = 10, reval = 2, nom = "Fish " + id, descripcio = string.Empty });
			return Login(m, j, url);
		});
		Post(app, m, "comprarCoral", f =>
		{
			Jugador j = Jugador(m, f);
			if (j == null)
			{
				return error;
			}
			var coral = new CoralDesat { idCoral = ++m.darrerId, idUser = j.idUser, codiCoral = Enter(f, "codiCoral"), x = Decimal(f, "x"), y = Decimal(f, "y"), z = Decimal(f, "z"), actiu = 1, edad = 5, descripcio = string.Empty };
			m.corals.Add(coral);
			Dictionary<string, object> resposta = Login(m, j, url);
			resposta["idCoral"] = coral.idCoral;
			return resposta;
		});
		Post(app, m, "vendrePeix", f =>
		{
			Jugador j = Jugador(m, f);
			if (j == null)
			{
				return error;
			}
			m.peixos.RemoveAll(p => p.idPeix == Enter(f, "idPeix") && p.idUser == j.idUser);
			j.diners += Enter(f, "valor");
			return Login(m, j, url);
		});
		Post(app, m, "moureCoral", f =>
		{
			CoralDesat coral = m.corals.Find(c => c.idCoral == Enter(f, "idCoral"));
			if (coral == null)
			{
				return error;
			}
			coral.x = Decimal(f, "x");
			coral.y = Decimal(f, "y");
			coral.z = Decimal(f, "z");
			return ok;
		});
		Post(app, m, "cambiarNom", f =>
		{
			PeixDesat peix = m.peixos.Find(p => p.idPeix == Enter(f, "idPeix"));
			if (peix == null)
			{
				return error;
			}
			peix.nom = f["nom"];
			return ok;
		});
		Post(app, m, "canviarNick", f => Canviar(m, f, j => j.nick = f["nom"]));
		Post(app, m, "canviarEmail", f => Canviar(m, f, j => j.email = f["email"]));
		Post(app, m, "treureTemp", f => Cura(m, f, j =>
		{
			j.temp = 22;
			m.peixos.FindAll(p => p.idUser == j.idUser).ForEach(p => p.temp = 200);
		}));
		Post(app, m, "treureBrut", f => Cura(m, f, j => j.bruticia = 0));
		Post(app, m, "donarMenjar", f => Cura(m, f, j => m.peixos.FindAll(p => p.idUser == j.idUser).ForEach(p => p.gana = 200)));
		Post(app, m, "pujarNivell", f => Canviar(m, f, j =>
		{
			j.diners += j.nivell * 100;
			j.nivell++;
			j.punts = 0;
		}));
		app.MapGet("/fish/getRanking.php", () => Json(m, () =>
		{
			var dades = m.jugadors.OrderByDescending(j => j.diners).ThenBy(j => j.idUser).Take(10).Select(j => new { j.nick, valor = j.diners, j.idUser });
			return new { status = "ok", dades = dades.ToList() };
		}));
		return app;
	}

	static IResult Json(Magatzem m, Func<object> resposta)
	{
		lock (m)
		{
			return Results.Json(resposta(), opcions);
		}
	}

	static void Post(WebApplication app, Magatzem m, string nom, Func<IFormCollection, object> resposta)
	{
		app.MapPost("/fish/" + nom + ".php", async (HttpRequest request) =>
		{
			IFormCollection form = request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
			return Json(m, () => resposta(form));
		});
	}

	static int Enter(IFormCollection f, string clau)
	{
		return int.TryParse(f[clau], NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : 0;
	}

	static float Decimal(IFormCollection f, string clau)
	{
		return float.TryParse(f[clau], NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0;
	}

	static Jugador Jugador(Magatzem m, IFormCollection f)
	{
		return m.jugadors.Find(j => j.idUser == Enter(f, "idUser"));
	}

	static object Canviar(Magatzem m, IFormCollection f, Action<Jugador> canvi)
	{
		Jugador j = Jugador(m, f);
		if (j == null)
		{
			return new { status = "error" };
		}
		canvi(j);
		return new { status = "ok" };
	}

	/// <summary>
	/// A care request: its change, and the points and money that the client sends as its reward.
	/// </summary>
	static object Cura(Magatzem m, IFormCollection f, Action<Jugador> canvi)
	{
		return Canviar(m, f, j =>
		{
			canvi(j);
			j.punts += Enter(f, "xp");
			j.diners += Enter(f, "din");
		});
	}

	/// <summary>
	/// The login answer: the player's fish, corals and data; an unknown player is an error.
	/// </summary>
	static Dictionary<string, object> Login(Magatzem m, Jugador j, string url)
	{
		if (j == null)
		{
			return new Dictionary<string, object> { ["status"] = "error" };
		}
		return new Dictionary<string, object>
		{
			["status"] = "ok",
			["peixos"] = m.peixos.FindAll(p => p.idUser == j.idUser),
			["corals"] = m.corals.FindAll(c => c.idUser == j.idUser),
			["dades"] = new[] { new { j.idUser, j.diners, url, j.email, j.nick, j.temp, j.pro, j.nivell, j.capacitat, j.punts, j.bruticia } }
		};
	}
}
