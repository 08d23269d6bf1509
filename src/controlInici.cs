/*
 * Runs an aquarium game scene. At start it either logs in again with a stored email, or fetches a
 * server list, picks the first server not marked full and registers a new account there. The
 * `login` coroutine parses the server's JSON into the shared static `Dades` store (fish, corals,
 * player data) and spawns fish and coral objects into `peixosPosats` and `coralsPosats`, whose
 * indexes match `Dades.arrayPeixos` and `Dades.arrayCorals`. The shop and inventory panels share
 * `controlInventari` (0 shop, 1 inventory), `control` (1 fish, 2 coral) and either `Dades.index`
 * or `indexInventari`, and `posarImatges` redraws the panel from those. Buying or selling destroys
 * every spawned object and reruns `login` to rebuild the scene, while care actions go through
 * `client`, which branches on `codiClient`. `antirrebot` stays at 1 while a request is pending, so
 * most actions are refused until the reply arrives.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using SimpleJSON;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using System.IO;

public class controlInici : MonoBehaviour {
public GameObject canvasDescripcionsPeixos;
public GameObject labelDescripcioCorals;
	/// <summary>
	/// Read by `login`: 1 makes it spawn the bought item directly, any other value rebuilds the
	/// whole scene. The purchase and sale paths set it to 0 before posting.
	/// </summary>
	int codiLogin;
	/// <summary>
	/// Set to 1 when the login reply's status is not "ok". While it is 1, `mostrarObjecte` refuses
	/// to open the shop or inventory panel.
	/// </summary>
	int internet;
	public Text premi;
	static System.Action<ShowResult> g;
		public AudioSource melodia;
		public AudioSource soObrir;
		public AudioSource soTancar;
		public AudioSource soLogro;
		public AudioSource soUnderwater;
		public GameObject botoSo;
		public Sprite soOff;
		public Sprite soOn;
	/// <summary>
	/// Initializes the ads service, with test mode off, before any `Advertisement.Show` call in
	/// `playAdd`.
	/// </summary>
	private void Awake () {
        if (Advertisement.isSupported) {
			Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		} else {
			Debug.Log ("Platform not supported");
		}
	}
	/// <summary>
	/// Shows the default ad placement. The callback only logs the result. `FixedUpdate` calls this
	/// at most once, guarded by `addPlayejat`.
	/// </summary>
	public void playAdd(){
ShowOptions options = new ShowOptions();
    options.resultCallback = (result) =>
    {
        Debug.Log(result.ToString());
    };
 Advertisement.Show(null, options);
	}
	public GameObject canvasPremi;
	public GameObject canvasPremium;
	public GameObject canvasSetts;
	public GameObject canvasSocial;
	public GameObject canvasRanking;
/// <summary>
/// Prefab tables indexed by item code minus one: fish codes run 1 to 24 and coral codes 1 to 10,
/// matching the sprite, price and name arrays below.
/// </summary>
public GameObject[] peixos = new GameObject[24];
public GameObject[] corals = new GameObject[10];
	bool endavant;
	bool dreta;
	bool esquerre;
	bool enrere;
	bool amunt;
	int codiClient;
	public Sprite[] imatgesPeixos = new Sprite[24];
	public Sprite[] imatgesCorals = new Sprite[10];
	/// <summary>
	/// Server id of the coral being moved or just bought. `goGuardarPosicio` sends it to the move
	/// endpoint.
	/// </summary>
	int idCoral = 1;
	/// <summary>
	/// True while the shop/inventory panel is open. `mostrarObjecte` toggles it.
	/// </summary>
	bool controlObjecte;
	/// <summary>
	/// Active tab: 1 for fish, 2 for coral. Most panel and highlight code branches on it.
	/// </summary>
	int control = 1;
	/// <summary>
	/// Camera mode cycled by `modeCamera`: 0 is cam2, 1 cam3, 2 cam4, 3 cam5, and 4 is `cam`, the
	/// camera parented to a fish.
	/// </summary>
	int controlMode;
	bool avall;
	public GameObject cam;
	public GameObject cam2;
		public GameObject cam3;
		public GameObject cam4;
		public GameObject cam5;
	public GameObject canvas1;
	public GameObject canvasNormal;
	public GameObject canvasComprar;
	public GameObject canvasPosicionar;
	public GameObject botoPosicionar;
	public GameObject botoComprar;
	public GameObject botoDiners;
	GameObject instancia;
	int codiCoral;
	int idPeix;
	int codiPeix;
	public GameObject imatge;
	/// <summary>
	/// Spawned scene objects. Slot i belongs to record i in `Dades.arrayPeixos` or
	/// `Dades.arrayCorals`, so both arrays must be filled in the same order.
	/// </summary>
	GameObject[] coralsPosats = new GameObject[100];
	GameObject[] peixosPosats = new GameObject[100];
	/// <summary>
	/// Panel mode: 0 is the shop, browsed with `Dades.index`. 1 is the inventory, browsed with
	/// `indexInventari` over spawned objects.
	/// </summary>
	int controlInventari;
	Transform posicioInicial;
	int indexInventari;
	string email;
	int contadorCorals;
	public Sprite[] imatgesBruticia = new Sprite[3];
	/// <summary>
	/// Index of the first server in the list whose "ple" field equals "0". It stays 0 if no server
	/// qualifies.
	/// </summary>
	int indexMon;
	int numMons;
	/// <summary>
	/// Latch that makes `comprobarServ` keep only the first matching server.
	/// </summary>
	int indexPosat;
	/// <summary>
	/// 1 when no email was stored, so the server check ends in registration instead of login.
	/// </summary>
	int controlServidors;
	/// <summary>
	/// Toggle state of the normal canvas, flipped by `mostrarCanvasNormal`.
	/// </summary>
	int controlCanvasNormal;
	string nouNom = string.Empty;
	/// <summary>
	/// Per-code price and stat tables filled in the Inspector, indexed by code minus one like the
	/// prefab arrays.
	/// </summary>
	public int[] preusPeixos = new int[24];
	public int[] preusCorals = new int[10];
	public int[] fsPeixos = new int[24];
	public int[] tsPeixos = new int[24];
	public int[] rePeixos = new int[24];
	public string[] nomsPeixos = new string[24];
	public string[] nomsCorals = new string[10];
	public string[] descripcioCorals = new string[10];
	public GameObject botoObjecte;
	int coralsActius;
	int controlCompraCoralFeta;
	public Text labelDiners;
	public Text labelNumPeixos;
	public Text labelTemp;
	public Text labelNivell;
	public Text labelPunts;
	public GameObject canvasBrut;
	/// <summary>
	/// Position of an existing coral before repositioning. `borrarInstancia` restores it on cancel.
	/// </summary>
	Vector3 copiaPosicio;
	public GameObject cara;
	public Sprite caraTrista;
	public Sprite caraContenta;
	public GameObject labelAlerta;
	public GameObject alerta;
	public GameObject rexp;
	public GameObject repa;
	public GameObject spawnerMenja;
	/// <summary>
	/// 1 while music is on. `posarSo` flips it.
	/// </summary>
	int controlSo;
	/// <summary>
	/// Sent as the "din" and "xp" fields with every care request. `Start` sets them to 10 and 1.
	/// </summary>
	int dine;
	int xp;
	string nouNick = string.Empty;
	public Text labelNom;
	public Text nomTF;
	public GameObject canvasTF;
	string nouEmail = string.Empty;
	GameObject[] allObjects;
	public GameObject labelTempsTemp ;
	public GameObject labelTempsEdad ;
	public GameObject labelTempsGana ;
	public Text labelValorActual;
	public GameObject botoValorActual;
	public Sprite[] arrayTemp;
	public Sprite[] arrayGana;
	public Sprite[] arrayRip;
	public Sprite[] arrayEdad;
	/// <summary>
	/// Spawn coordinates for fish. `posarPeixos` resets them before each rebuild and steps both by
	/// 1 per fish.
	/// </summary>
	float zPeix=-7;
	float xPeix=-5;
	public GameObject labelEdadCoral;
	public GameObject botoTempsEdad;
	public GameObject textTempsEdad;
	public Text labelhoresGana;
	public Text labelhoresTemp;
	public Text labelhoresEdad;
	public Text labelhoresCoral;
	public GameObject butoSell;
	public Text descripcioPeix;
	/// <summary>
	/// Number of fish records and spawned fish. It is static, so every instance of the class shares
	/// it.
	/// </summary>
	public static int contadorPeixos = 0;
	WWW downloadedAsset;
	DirectoryInfo MusicFolder;
	string myPath;
	public GameObject canvasWait;
	public GameObject butoDiners2;
	public Text rankingNick1;
	public Text rankingValor1;
	public Text rankingNick2;
	public Text rankingValor2;
	public Text rankingNick3;
	public Text rankingValor3;
	public Text rankingNick4;
	public Text rankingValor4;
	public Text rankingNick5;
	public Text rankingValor5;
	public Text rankingNick6;
	public Text rankingValor6;
	public Text rankingNick7;
	public Text rankingValor7;
	public Text rankingNick8;
	public Text rankingValor8;
	public Text rankingNick9;
	public Text rankingValor9;
	public Text rankingNick10;
	public Text rankingValor10;
	int idRanking1;
	int idRanking2;
	int idRanking3;
	int idRanking4;
	int idRanking5;
	int idRanking6;
	int idRanking7;
	int idRanking8;
	int idRanking9;
	int idRanking10;
	/// <summary>
	/// 1 while a server request is pending. Buying, cleaning, temperature and feeding return early
	/// while it is set. `login` and `client` clear it.
	/// </summary>
	int antirrebot;
	public InputField labelEmail;
	public InputField labelNick;
	public Text labelEmail2;
	public Text labelNom2;
	public Sprite vist;
	public Sprite ics;
	public GameObject botoAds;
	public GameObject botoExtres;
	public GameObject botoExtra1;
	public GameObject botoExtra2;
	public GameObject canvasExtras;
	public GameObject labelFood;
	public GameObject labelTempS;
	public GameObject labelRe;
	public GameObject canvasControlarPeix;
	public GameObject butoFiControlaPeix;
	/// <summary>
	/// Held-button flags for manual fish control, set by the pointer handlers and applied every
	/// physics step.
	/// </summary>
	bool baixar;
	bool pujar;
	bool rodar1;
	bool rodar2;
	/// <summary>
	/// Sale value of the selected fish, computed by `posarImatges` and posted by `sell`.
	/// </summary>
	int valorActual;
	/// <summary>
	/// 1 while the promotion canvas is open. It blocks `mostrarCanvasNormal`.
	/// </summary>
	int promocio;
	/// <summary>
	/// Set after the ad starts, so an ad plays at most once per instance.
	/// </summary>
	int addPlayejat;
	/// <summary>
	/// Set by `login` after the first full scene build. The ad check in `FixedUpdate` waits for it.
	/// </summary>
	bool yaAnunci;
	/// <summary>
	/// 1 while a purchase or sale rebuild is pending. It means spawned objects were destroyed, so
	/// their tint must not be touched.
	/// </summary>
	int sold;
	public GameObject canvasPromocio;
	public Sprite imatgeBaby;
	public Sprite imatgeAdult;
	public Image imatgeEdad;
	/// <summary>
	/// 1 while the settings or social canvas is open. It blocks opening the other one and the shop
	/// panel.
	/// </summary>
	int controlCanvas;
	int posicionarYaComrat;
	/// <summary>
	/// Index of the fish that the follow camera and manual control target.
	/// </summary>
	int indexCam;
/// <summary>
/// Restores the extras buttons and sound state from `PlayerPrefs`, hides all panels, then either
/// logs in with the saved email or starts the server check that leads to registration.
/// </summary>
void Start() {
botoExtra1.SetActive (false);
botoExtra2.SetActive (false);

	if (PlayerPrefs.HasKey ("extras")) {
				botoExtra1.SetActive (true);
				botoExtra2.SetActive (true);
				botoExtres.GetComponent<Image> ().sprite = vist;
			}
	// The first launch writes the "so" key, so sound is on by default. Later launches keep
	// whatever `posarSo` left.
	if (!PlayerPrefs.HasKey ("yaEntrat")) {
			PlayerPrefs.SetInt ("yaEntrat", 1);
			PlayerPrefs.SetInt ("so", 1);
		}
	if (PlayerPrefs.HasKey ("so")) {
		melodia.Play ();
		soUnderwater.Play ();
		controlSo = 1;
	}
	dine = 10;
	xp = 1;
	canvas1.SetActive (false);
	canvasComprar.SetActive (false);
	canvasPosicionar.SetActive (false);
	canvasNormal.SetActive (false);
			// A stored email means an account already exists. The server url is restored too,
			// because `goLoginAuto` posts to `Dades.url`.
			if (PlayerPrefs.HasKey ("email")) {
				email = PlayerPrefs.GetString ("email");
				Dades.url = PlayerPrefs.GetString ("url");
				Debug.Log (email);
				Debug.Log (Dades.url);
				goLoginAuto ();
			} else {
				comprobarServidor ();
				controlServidors = 1;
			}
}
/// <summary>
/// Posts the stored email to the login endpoint on the current server. `login` then fills `Dades`
/// and builds the scene.
/// </summary>
void goLoginAuto(){
canvasWait.SetActive (true);
 Debug.Log (email);
WWWForm form = new WWWForm ();
form.AddField ("email", email);
 WWW w = new WWW (Dades.url + "/fish/login.php", form);
StartCoroutine (login (w));

}
 
/// <summary>
/// Runs every physics step. Each rotation here is 1 degree per step, so a held button turns at the
/// fixed-step rate: at a 0.02 s timestep that is 50 degrees per second.
/// </summary>
void FixedUpdate(){
	// The ad waits for the first scene build and for the "ads" preference being absent, then plays
	// once the service reports ready. Until then the ads button keeps the cross sprite.
	if (yaAnunci && addPlayejat == 0 && !PlayerPrefs.HasKey ("ads")) {
			botoAds.GetComponent<Image> ().sprite = ics;
			if (Advertisement.IsReady (null)) {
				playAdd ();
				addPlayejat = 1;
			}
		}
		if (rodar1) {
		peixosPosats [indexCam].GetComponent<Transform> ().Rotate (new Vector3 (0f, 1f, 0f));
		}
		if (rodar2) {
			peixosPosats [indexCam].GetComponent<Transform> ().Rotate (new Vector3 (0f, -1f, 0f));
		}
		if (baixar) {
			// The velocity is built along the fish's own axes: 4 units forward plus 0.5 down or
			// up. It is written again every step, so holding the button overrides whatever physics
			// did.
			Vector3 velocitat = (-peixosPosats [indexCam].transform.up * 0.5f) + (peixosPosats [indexCam].transform.forward * 4);
			peixosPosats [indexCam].GetComponent<Rigidbody> ().velocity = velocitat;
		}
		if (pujar) {
			Vector3 velocitat = (peixosPosats [indexCam].transform.up * 0.5f) + (peixosPosats [indexCam].transform.forward * 4);
			peixosPosats [indexCam].GetComponent<Rigidbody> ().velocity = velocitat;
		}
	// Unless the "soTret" key exists, music that stopped is restarted while the "so" key is
	// present. Deleting "so" in `posarSo` is what keeps it silent.
	if (!PlayerPrefs.HasKey ("soTret")) {
			if (PlayerPrefs.HasKey ("so")) {
				if (!melodia.isPlaying) {
					melodia.Play ();
				}
				if (!soUnderwater.isPlaying) {
					soUnderwater.Play ();
				}
			}
		}
	// Refreshes the happy/sad face every step from the current dirt, temperature and hunger
	// values.
	comprobacioEstat ();
	// Turns the active static camera 1 degree around Y. Mode 4 is the follow camera and is left
	// unchanged.
	if (amunt) {
	if (controlMode == 1) {
		cam3.GetComponent<Transform>().Rotate(new Vector3(0f, 1f, 0f));
	} else if (controlMode == 2) {
		cam4.GetComponent<Transform>().Rotate(new Vector3(0f, 1f, 0f));
	} else if (controlMode == 3) {
		cam5.GetComponent<Transform>().Rotate(new Vector3(0f, 1f, 0f));
	}
	else if (controlMode == 4) {
		} else if(controlMode == 0){
		cam2.GetComponent<Transform>().Rotate(new Vector3(0f, 1f, 0f));
		}
	}
	if (avall) {
	if (controlMode == 1) {
		cam3.GetComponent<Transform>().Rotate(new Vector3(0f, -1f, 0f));
	} else if (controlMode == 2) {
		cam4.GetComponent<Transform>().Rotate(new Vector3(0f, -1f, 0f));
	} else if (controlMode == 3) {
		cam5.GetComponent<Transform>().Rotate(new Vector3(0f, -1f, 0f));
	}
	    else if (controlMode == 4) {
		} else if(controlMode == 0){
		cam2.GetComponent<Transform>().Rotate(new Vector3(0f, -1f, 0f));
		}
	}
}
/// <summary>
/// Pointer handlers for the camera-turn buttons. The down event sets a flag that `FixedUpdate`
/// reads until the up event clears it.
/// </summary>
public void OnPointerDown8(){
	amunt = true;
}
public void OnPointerUp8(){
	amunt = false;
}
public void OnPointerDown9(){
	avall = true;
}
public void OnPointerUp9(){
	avall = false;
}
	/// <summary>
	/// Toggles the shop/inventory panel. Opening it shows the fish tab and current balance. Closing
	/// it clears the red highlight on the selected item, shows the normal canvases again and resets
	/// to shop mode, so the inventory opens only through `mostrarInventari`.
	/// </summary>
	public void mostrarObjecte() {
	if(controlCanvas == 1){
	return;
	}
		if (internet == 1) {
			return;
		}
		if (!controlObjecte) {
			soObrir.Play ();
			// The panel always opens on the fish tab.
			control = 1;
			controlObjecte = true;
			canvas1.SetActive (false);
			canvasNormal.SetActive (false);
			canvasComprar.SetActive (true);
			if (controlInventari == 0) {
				butoSell.SetActive (false);
			} else {
				// In inventory mode the age and sell widgets are shown and the shop description is
				// cleared before `posarImatges` fills the view.
				textTempsEdad.SetActive (true);
				labelTempsEdad.SetActive (true);
				butoSell.SetActive (true);
				descripcioPeix.text = string.Empty;
			}
			posarImatges ();
			botoDiners.GetComponentInChildren<Text> ().text = Dades.diners.ToString ();
		} else {
			soTancar.Play ();
			if (controlInventari == 1) {
				
				if (control == 1) {
					// After a sale the spawned fish were destroyed for the rebuild, so the tint
					// reset is skipped.
					if (sold == 0) {
						peixosPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.white);
						}
				} else {
					// Hidden corals (actiu 0) were never tinted. Code 9 corals render through a
					// `SkinnedMeshRenderer`, all others through a `MeshRenderer`; the same split
					// recurs wherever corals are tinted.
					if (contadorCorals != 0 && Dades.arrayCorals [indexInventari].actiu !=0) {
					if (Dades.arrayCorals [indexInventari].codiCoral == 9) {
						coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.white);
					} else {
						coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<MeshRenderer> ().material.SetColor ("_Color", Color.white);
					}
					}
				}
			}
			Debug.Log (controlInventari);
			Debug.Log (indexInventari);
			controlObjecte = false;
			canvasComprar.SetActive (false);
			canvasNormal.SetActive (true);
			canvas1.SetActive (true);
			// Back to shop mode for the next opening.
			controlInventari = 0;
		}
	}
	/// <summary>
	/// Toggles the normal canvas. For non-pro players it also opens the promotion on the first
	/// opening ever and then every seventh: the stored counter goes 0, 1, … 6, and on reading 6 it
	/// shows the promotion and wraps to 0 (openings 1, 8, 15 …).
	/// </summary>
	public void mostrarCanvasNormal(){
	if(promocio == 1){
		return;
	}
	if (controlCanvasNormal == 0) {
			controlCanvasNormal = 1;
			canvasNormal.SetActive (true);
			soObrir.Play ();
		if (Dades.pro != 1) {
			if (PlayerPrefs.HasKey ("contadorLogins")) {
				int contador = PlayerPrefs.GetInt ("contadorLogins");
				if (contador == 6) {
					obrirPromocio ();
					contador = -1;
				}
				contador++;
				PlayerPrefs.SetInt ("contadorLogins", contador);
			} else {
				PlayerPrefs.SetInt ("contadorLogins", 0);
				obrirPromocio ();
			}
		}
			} else {
			controlCanvasNormal = 0;
			canvasNormal.SetActive (false);
			soTancar.Play ();
			}
	}
/// <summary>
/// Advances the camera mode 0→1→2→3→4→0, hiding the previous camera and showing the next. Returning
/// to 0 only reactivates cam2.
/// </summary>
public void modeCamera() {
		soObrir.Play ();
    if (controlMode == 0) {
        controlMode = 1;
        cam2.SetActive(false);
        cam3.SetActive(true);

    } else if (controlMode == 1){
        controlMode = 2;
        cam3.SetActive(false);
        cam4.SetActive(true);

    } else if (controlMode == 2) {
        controlMode = 3;
        cam4.SetActive(false);
        cam5.SetActive(true);

    } else if (controlMode == 3) {
        controlMode = 4;
        cam5.SetActive(false);
        cam.SetActive(true);


	}  else if (controlMode == 4) {
			controlMode = 0;
			cam2.SetActive (true);
		}
}
/// <summary>
/// Enters manual control of the fish at `indexCam`. It is refused when there are no fish, or while
/// any fish has `extra1` set by `goBotoExtra1`. The static cameras and normal canvases are hidden
/// and the fish's `auto` flag is raised.
/// </summary>
public void controlarPeix() {
if (contadorPeixos == 0) {
						mostrarAlerta ("No fishes available");
						return;
				}
	int enMoviment = 0;
		for(int i = 0; i <contadorPeixos;i++){
			if (peixosPosats [i].GetComponent<mourePeixos> ().extra1 == 1) {
				enMoviment = 1;
			}
		}
		if (enMoviment == 1) {
			mostrarAlerta ("Fishes are moving, wait until they stop");
			return;
		}
		soObrir.Play ();
		cam2.SetActive (false);
		cam3.SetActive (false);
		cam4.SetActive (false);
		cam5.SetActive (false);
		canvasControlarPeix.SetActive (true);
		butoFiControlaPeix.SetActive (true);
		canvasNormal.SetActive (false);
		canvas1.SetActive (false);
		peixosPosats [indexCam].GetComponent<mourePeixos> ().auto = true;
	}
/// <summary>
/// Leaves manual control: the fish's `auto` flag is cleared, cam2 and the canvases return, and the
/// camera mode resets to 0.
/// </summary>
public void fiControlarPeix(){
	soTancar.Play ();
		cam2.SetActive (true);
		canvas1.SetActive (true);
		canvasNormal.SetActive (true);
		canvasControlarPeix.SetActive (false);
		butoFiControlaPeix.SetActive (false);
		peixosPosats [indexCam].GetComponent<mourePeixos> ().auto = false;
	controlMode = 0;
	}
/// <summary>
/// Spawns a preview of the selected shop coral at a fixed start point for placement. Prefab index 8
/// (code 9) carries a `posicionarSpirographis` component, the others `posicionar`. The rigidbody is
/// made non-kinematic so physics moves it while placing.
/// </summary>
public void posicionar() {
		soObrir.Play ();
		canvasPosicionar.SetActive (true);
		canvasComprar.SetActive (false);
		instancia = Instantiate (corals [Dades.index], new Vector3 (-5, -2, -7), Quaternion.identity) as GameObject;
		if ((Dades.index + 1) == 9) {
			instancia.GetComponent<posicionarSpirographis> ().posicionant = true;
		instancia.GetComponent<Rigidbody>().isKinematic = false;
		} else {
		instancia.GetComponent<posicionar>().posicionant = true;
		instancia.GetComponent<Rigidbody>().isKinematic = false;
		}
	}
/// <summary>
/// Repositions an owned coral instead of a new one. It reuses the spawned object, takes its server
/// id from the inventory record and saves the current position for cancel.
/// </summary>
public void posicionar2(){
		soObrir.Play ();
instancia = coralsPosats [indexInventari];
idCoral = Dades.arrayCorals [indexInventari].idCoral;
	canvasPosicionar.SetActive (true);
		canvasComprar.SetActive (false);
	instancia.SetActive (true);
		copiaPosicio = instancia.GetComponent<Transform> ().position;
		if (Dades.arrayCorals [indexInventari].codiCoral == 9) {
			instancia.GetComponent<posicionarSpirographis> ().posicionant = true;
		instancia.GetComponent<Rigidbody>().isKinematic = false;
		} else {
		instancia.GetComponent<posicionar>().posicionant = true;
		instancia.GetComponent<Rigidbody>().isKinematic = false;
		}
}
/// <summary>
/// Placement nudges move the object 1 world unit per press: right/left along Z, up/down along X,
/// and in/out by X+1 together with Y±1.
/// </summary>
public void posicionarDreta() {
		soObrir.Play ();
		instancia.GetComponent<Transform> ().position = instancia.GetComponent<Transform> ().position + new Vector3 (0, 0, 1);
	}
public void posicionarEsquerre() {
		soObrir.Play ();
		instancia.GetComponent<Transform> ().position = instancia.GetComponent<Transform> ().position + new Vector3 (0, 0, -1);
	}
public void posicionarAmunt() {
		soObrir.Play ();
		instancia.GetComponent<Transform> ().position = instancia.GetComponent<Transform> ().position + new Vector3 (-1, 0, 0);
	}
public void posicionarAvall() {
		soObrir.Play ();
		instancia.GetComponent<Transform> ().position = instancia.GetComponent<Transform> ().position + new Vector3 (1, 0, 0);
	}
public void posicionarEndins() {
		soObrir.Play ();
		instancia.GetComponent<Transform> ().position = instancia.GetComponent<Transform> ().position + new Vector3 (1, 1, 0);
	}
public void posicionarEnfora() {
		soObrir.Play ();
		instancia.GetComponent<Transform> ().position = instancia.GetComponent<Transform> ().position + new Vector3 (1, -1, 0);
	}
/// <summary>
/// Cancels placement. An owned coral returns to its saved position, while a shop preview is
/// destroyed because it was never bought.
/// </summary>
public void borrarInstancia() {
	soTancar.Play ();
		if (controlInventari == 1) {
			instancia.GetComponent<Transform> ().position = copiaPosicio;
		} else {
		Destroy (instancia);
		}
		canvasPosicionar.SetActive (false);
		canvasComprar.SetActive (true);
	}
	/// <summary>
	/// Saves a placement. Coordinates are formatted with the invariant culture, so a device locale
	/// never turns 1.5 into "1,5" for the server.
	/// </summary>
	public void goGuardarPosicio(){
		string x = instancia.GetComponent<Transform> ().position.x.ToString (System.Globalization.CultureInfo.InvariantCulture);
		string y = instancia.GetComponent<Transform> ().position.y.ToString (System.Globalization.CultureInfo.InvariantCulture);
		string z = instancia.GetComponent<Transform> ().position.z.ToString (System.Globalization.CultureInfo.InvariantCulture);
		// An inventory move only posts the new position. `moureCoral` closes the panels when the
		// reply arrives.
		if (controlInventari == 1) {
			WWWForm form2 = new WWWForm ();
			form2.AddField ("idCoral", idCoral);
			form2.AddField ("x",x);
			form2.AddField ("y",y);
			form2.AddField ("z",z);
			StartCoroutine (moureCoral (new WWW (Dades.url + "/fish/moureCoral.php", form2)));
			return;
		}
		soObrir.Play ();
		canvasPosicionar.SetActive (false);
		canvasComprar.SetActive (true);
		// The follow camera may be a child of a spawned fish, and destroying a GameObject destroys
		// its children, so the camera is moved under cam2 before the teardown below.
		cam.GetComponent<Transform> ().parent = cam2.transform;
		if (controlMode == 4) {
			modeCamera ();
		}
		Destroy (instancia);
		for (int i = 0; i < contadorPeixos; i++) {
			Destroy (peixosPosats [i]);
		}
		for (int i = 0; i < contadorCorals; i++) {
			Destroy (coralsPosats [i]);
		}
		sold = 1;
		codiLogin = 0;
		// Shows the expected balance right away. The real balance comes back in the login reply.
		int calcul2 = Dades.diners - preusCorals [Dades.index];
		botoDiners.GetComponentInChildren<Text> ().text = calcul2.ToString ();		
		canvasWait.SetActive (true);
		antirrebot = 1;
		Debug.Log (x);
		Debug.Log (y);
		WWWForm form = new WWWForm ();
		form.AddField ("idUser", Dades.idUser);
		form.AddField ("x",x);
		form.AddField ("y",y);
		form.AddField ("z",z);
		// Coral codes are 1-based, so the zero-based shop index is sent plus one.
		form.AddField ("codiCoral",Dades.index+1);
		WWW w = new WWW (Dades.url + "/fish/comprarCoral.php", form);
		StartCoroutine (login(w));
	}
/// <summary>
/// On success it closes placement and calls `mostrarObjecte` while the panel counts as open, which
/// closes it. The local `Dades.arrayCorals` position is not updated here.
/// </summary>
IEnumerator moureCoral(WWW w2){
		yield return w2;
		if (w2.error == null) {
		Debug.Log(w2.text);
		canvasPosicionar.SetActive (false);
		canvasComprar.SetActive (true);
		soLogro.Play ();
		controlCompraCoralFeta = 0;
		mostrarObjecte();
		} else {
		Debug.Log(w2.error);
		}
	}
IEnumerator enviar35(WWW w2){
		yield return w2;
		if (w2.error == null) {
		Debug.Log(w2.text);
			var N = JSON.Parse(w2.text);
			string state = N["status"];
				if(state == "ok"){
					soLogro.Play ();
				}
		} else {
		Debug.Log(w2.error);
		}
	}
	/// <summary>
	/// Switches to the fish tab. In inventory mode it first removes the highlight from the selected
	/// coral, then highlights fish 0. It does nothing there if no fish exist.
	/// </summary>
	public void botoPeixos() {
		soObrir.Play ();
		if (controlInventari == 1) {
			if (contadorPeixos == 0) {
				return;
			}
			botoPosicionar.SetActive (false);
			if (control == 2 && Dades.arrayCorals [indexInventari].actiu !=0) {
			if (Dades.arrayCorals [indexInventari].codiCoral == 9) {
				coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.white);
			} else {
				coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<MeshRenderer> ().material.SetColor ("_Color", Color.white);
			}
			}
			indexInventari = 0;
			peixosPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.red);
		}
		control = 1;
		Dades.index = 0;
		indexInventari = 0;
		posarImatges ();
	}
	/// <summary>
	/// Switches to the coral tab. In inventory mode it alerts when no coral is owned, shows the
	/// reposition button, clears the highlight on the current fish and highlights coral 0 if it is
	/// active.
	/// </summary>
	public void botoCorals() {
		soObrir.Play ();
		if (controlInventari == 1) {
			if(contadorCorals == 0 ){	
			mostrarAlerta("You do not have any Coral yet! Buy one at Shop");
			return;
			}
			botoPosicionar.SetActive (true);
			// `indexInventari` still points at the fish selected before the tab switch, so that
			// fish is the one turned back to white.
			peixosPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.white);
			indexInventari = 0;
		if(Dades.arrayCorals [indexInventari].actiu !=0){		
			if (Dades.arrayCorals [indexInventari].codiCoral == 9) {
				coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.red);
			} else {
				coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<MeshRenderer> ().material.SetColor ("_Color", Color.red);
			}
		}
		}
		Dades.index = 0;
		indexInventari = 0;
		control = 2;
		posarImatges ();
	}
	void botoAltres() {
		control = 2;
		posarImatges ();
	}
	/// <summary>
	/// Shop mode steps `Dades.index` up, clamped at 23 for fish or 9 for coral. Inventory mode
	/// steps `indexInventari` up, clamped at count minus one, reddens the new item and whitens the
	/// one before it. With 3 fish at index 2, the index stays 2, which is reddened again and index
	/// 1 whitened.
	/// </summary>
	public void sumarIndex() {
		soObrir.Play ();
		if (controlInventari == 0) {
			if (control == 1) {
				Dades.index = Dades.index + 1;
				if (Dades.index > 23) {
					Dades.index = 23;
				}
			} else {
				Dades.index = Dades.index + 1;
				if (Dades.index > 9) {
					Dades.index = 9;
				}
			}
			posarImatges ();
		} else {
			if (control == 1) {
				indexInventari++;
				if (indexInventari >= contadorPeixos) {
					indexInventari = contadorPeixos - 1;
				}
				peixosPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.red);
				if (indexInventari != 0) {
					peixosPosats [indexInventari - 1].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.white);
				}
			} else {
				indexInventari++;
				if (indexInventari >= contadorCorals) {
					indexInventari = contadorCorals - 1;
				}
				if(Dades.arrayCorals [indexInventari].actiu !=0){
				if (Dades.arrayCorals [indexInventari].codiCoral == 9) {
					coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.red);
				} else {
					coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<MeshRenderer> ().material.SetColor ("_Color", Color.red);
				}
				}
				if (indexInventari != 0) {
				if(Dades.arrayCorals [indexInventari-1].actiu !=0){
					if (Dades.arrayCorals [indexInventari - 1].codiCoral == 9) {
						coralsPosats [indexInventari - 1].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.white);
					} else {
						coralsPosats [indexInventari - 1].GetComponent<Transform> ().GetComponentInChildren<MeshRenderer> ().material.SetColor ("_Color", Color.white);
					}
				}
				}
			}
			posarImatges ();
		}
	}
	/// <summary>
	/// Shop mode steps `Dades.index` down to a floor of 0; both tabs share the floor, so no tab
	/// check is needed. Inventory mode whitens the current item unless it is item 0, steps down to
	/// a floor of 0 and reddens the result, so at 0 item 0 stays red.
	/// </summary>
	public void restarIndex() {
		soObrir.Play ();
		if (controlInventari == 0) {
			Dades.index = Dades.index - 1;
			if (Dades.index < 0) {
				Dades.index = 0;
			}
			posarImatges ();
		} else {
			if (control == 1) {
				Debug.Log (indexInventari);
				if (indexInventari != 0) {
					peixosPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.white);
				}
				indexInventari--;
				if (indexInventari < 0) {
					indexInventari = 0;
				}
				peixosPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.red);
			} else {
				if (indexInventari != 0) {
				if(Dades.arrayCorals [indexInventari].actiu !=0){
					if (Dades.arrayCorals [indexInventari].codiCoral == 9) {
						coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.white);
					} else {
						coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<MeshRenderer> ().material.SetColor ("_Color", Color.white);
					}
				}
				}
				indexInventari--;
				if (indexInventari < 0) {
					indexInventari = 0;
				}
				if(Dades.arrayCorals [indexInventari].actiu !=0){
				if (Dades.arrayCorals [indexInventari].codiCoral == 9) {
					coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.red);
				} else {
					coralsPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<MeshRenderer> ().material.SetColor ("_Color", Color.red);
				}
				}
			}
			posarImatges ();
		}
	}
	/// <summary>
	/// Redraws the panel from the mode, tab and index. The shop view reads the Inspector tables at
	/// `Dades.index`. The inventory view reads the owned record at `indexInventari`, mapping its
	/// 1-based code to sprites and names by subtracting one.
	/// </summary>
	private void posarImatges(){
	botoComprar.SetActive (true);
	labelEdadCoral.SetActive (false);
	botoValorActual.SetActive (true);
	butoDiners2.GetComponent<Text>().text = Dades.diners.ToString ();
		if (controlInventari == 0) {
			butoSell.SetActive (false);
			labelTempsTemp.SetActive (false);
			labelTempsGana.SetActive (false);
			if (control == 1) {
			canvasDescripcionsPeixos.SetActive(true);
			labelDescripcioCorals.SetActive(false);
			descripcioPeix.text = nomsPeixos[Dades.index];
			labelFood.GetComponent<Text> ().text = "F. Sensivity : " + fsPeixos [Dades.index] + "x";
			labelTempS.GetComponent<Text>().text = "T. Sensivity : "+ tsPeixos[Dades.index]  + "x";
			labelRe.GetComponent<Text>().text =  "Revaluation : "+ rePeixos[Dades.index]  + "x";
			imatge.GetComponent<Image> ().sprite = imatgesPeixos [Dades.index];
			labelValorActual.text = preusPeixos[Dades.index].ToString();
			} else if (control == 2) {
			labelDescripcioCorals.SetActive(true);
			    canvasDescripcionsPeixos.SetActive(false);
				labelDescripcioCorals.GetComponent<Text>().text = nomsCorals [Dades.index];
				imatge.GetComponent<Image> ().sprite = imatgesCorals [Dades.index];
				descripcioPeix.text = descripcioCorals [Dades.index];
				labelValorActual.text = preusCorals[Dades.index].ToString();
			}
		} else {
			botoComprar.SetActive (false);
			canvasDescripcionsPeixos.SetActive(false);
			labelTempsTemp.SetActive (true);
			labelTempsGana.SetActive (true);
			if (control == 1) {
				// An empty fish inventory leaves the previous view in place.
				if (contadorPeixos == 0) {
				return;
				}
				labelDescripcioCorals.SetActive (false);
				butoSell.SetActive (true);
				descripcioPeix.text = string.Empty;
				imatge.GetComponent<Image>().sprite = imatgesPeixos[Dades.arrayPeixos[indexInventari].codiPeix-1] ;
				int finalEdad = Dades.arrayPeixos[indexInventari].edad;
				if(finalEdad>=100){
				finalEdad = 100;	
				}
				// Sale value is age capped at 100, times revaluation, times base price, divided by
				// 100 in integer arithmetic. Age 50, reval 2, price 300 gives 300. Age 33, reval
				// 1, price 50 gives 1650/100 = 16.
				valorActual = (finalEdad * Dades.arrayPeixos[indexInventari].reval * preusPeixos[Dades.arrayPeixos[indexInventari].codiPeix-1] / 100);
				labelTempsGana.GetComponent<Image>().sprite = arrayGana[decodeGana(Dades.arrayPeixos[indexInventari].gana)];
				labelTempsTemp.GetComponent<Image>().sprite = arrayTemp[decode(Dades.temp,Dades.arrayPeixos[indexInventari].tempDeMort)];
				labelValorActual.text = valorActual.ToString();
				labelNom.text = Dades.arrayPeixos[indexInventari].nom;
				float hores = Dades.arrayPeixos[indexInventari].gana / Dades.arrayPeixos[indexInventari].ganaHora;
				// A hunger value of exactly 200 is the fed state that `donarMenjarSol` writes, so
				// it shows as fine instead of a countdown.
				if(Dades.arrayPeixos[indexInventari].gana ==200){
				labelhoresGana.text = "No hungry - Ok";
				}else{
				labelhoresGana.text = hores.ToString() + " hrs to death";
				}
				hores = Dades.arrayPeixos[indexInventari].temp / Dades.arrayPeixos[indexInventari].tempHora;
				string textTemp;
				textTemp = Dades.temp.ToString() + " ºC - " + hores.ToString() + " hrs to death";
				// Water at or above the fish's death temperature shows as fine instead of hours
				// left.
				if(Dades.temp >= Dades.arrayPeixos[indexInventari].tempDeMort){
				textTemp = Dades.temp.ToString() + " ºC - Ok";
				}
				labelhoresTemp.text = textTemp;
				labelTempsEdad.GetComponent<Image>().sprite = arrayEdad[decodeEdad(Dades.arrayPeixos[indexInventari].edad)];
				float validatorEdad = Dades.arrayPeixos[indexInventari].edad / Dades.arrayPeixos[indexInventari].edadHora;
				labelhoresEdad.text = validatorEdad.ToString() + " hrs Old";
				imatgeEdad.sprite = imatgeBaby;
				// Ages from 100 upward show the adult picture, matching the size cap in
				// `posarPeixos`.
				if (Dades.arrayPeixos[indexInventari].edad >= 100){
				imatgeEdad.sprite = imatgeAdult;
				}
			} else if (control == 2) {
				labelDescripcioCorals.SetActive(true);
				labelDescripcioCorals.GetComponent<Text>().text = nomsCorals [Dades.arrayCorals[indexInventari].codiCoral-1];
				labelEdadCoral.SetActive (true);
				imatge.GetComponent<Image>().sprite = imatgesCorals[(Dades.arrayCorals[indexInventari].codiCoral-1)];
				labelEdadCoral.GetComponent<Image>().sprite = arrayRip[decodeRip(Dades.arrayCorals[indexInventari].edad)];
				int rip = Dades.arrayCorals[indexInventari].edad;
				labelhoresCoral.text =  rip.ToString() + " hrs";
				descripcioPeix.text = descripcioCorals [Dades.arrayCorals[indexInventari].codiCoral-1];
				botoValorActual.SetActive (false);
				butoSell.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Maps coral age to a sprite index: 500 and up gives 3, 350–499 gives 2, 200–349 gives 1,
	/// below 200 gives 0. Age 400 gives 2.
	/// </summary>
	private int decodeRip(int val) {
		Debug.Log (val);
		if (val >= 500) {
			return 3;
		} else if (val >= 350) {
			return 2;
		} else if (val >= 200) {
			return 1;
		} else if (val >= 100) {
			return 0;
		}
		return 0;
	}
	/// <summary>
	/// Maps hunger to a sprite index: 200 and up gives 3, 150–199 gives 2, 100–149 gives 1, below
	/// 100 gives 0. Hunger 120 gives 1.
	/// </summary>
	private int decodeGana(int val) {
		Debug.Log (val);
		if (val >= 200) {
			return 3;
		} else if (val >= 150) {
			return 2;
		} else if (val >= 100) {
			return 1;
		} else if (val >= 50) {
			return 0;
		}
		return 0;
	}
	/// <summary>
	/// Maps fish age to one of five sprites in steps of 50: 0–49 gives 0 and 200 and up gives 4, so
	/// `arrayEdad` needs five entries. Age 175 gives 3.
	/// </summary>
	private int decodeEdad(int val) {
		Debug.Log (val);
		if (val >= 200) {
			return 4;
		} else if (val >= 150) {
			return 3;
		} else if (val >= 100) {
			return 2;
		} else if (val >= 50) {
			return 1;
		}
		return 0;
	}
	/// <summary>
	/// Maps water temperature relative to the fish's death temperature. Each degree above it raises
	/// the index, up to 3. Temperature 22 with death temperature 20 gives 2. Anything below the
	/// death temperature also gives 0.
	/// </summary>
	private int decode(int val,int tempDeMort) {
		Debug.Log (tempDeMort);
		Debug.Log (val);
		if (val >= tempDeMort +3) {
			return 3;
		} else if (val >= tempDeMort + 2) {
			return 2;
		} else if (val >= tempDeMort + 1) {
			return 1;
		} else if (val >=tempDeMort) {
			return 0;
		}
		return 0;
	}
	/// <summary>
	/// Opens the panel as the inventory. Mode and tab are set before `mostrarObjecte` so its
	/// opening branch shows the inventory widgets. Fish 0 is then highlighted red as the starting
	/// selection.
	/// </summary>
	public void mostrarInventari() {
		soObrir.Play ();
		if(contadorPeixos == 0){
			mostrarAlerta("No fishes available");
		return;
		}
		controlInventari = 1;
		control = 1;
		indexInventari = 0;
		mostrarObjecte ();
		posarImatges ();
		peixosPosats [indexInventari].GetComponent<Transform> ().GetComponentInChildren<SkinnedMeshRenderer> ().material.SetColor ("_Color", Color.red);
	}
	public void escalar(){
	
	}
	/// <summary>
	/// Buys the selected shop item. The first money check uses the fish price at `Dades.index`, and
	/// the coral branch checks the coral price again. A fish is bought at once and the scene
	/// rebuilt through `login`. A coral first goes to placement, and `goGuardarPosicio` posts the
	/// purchase.
	/// </summary>
	public void goComprarPeix() {
				soObrir.Play ();
				if (antirrebot == 1) {
						return;
				}
				if (Dades.diners < preusPeixos[Dades.index]) {
						mostrarAlerta ("Not enough money");
						return;
				}
				// Capacity is compared for equality with the count that `login` computed.
				if (contadorPeixos == Dades.capacitat) {
						mostrarAlerta ("Aquarium is at full capacity");
						return;
				}
				if (control == 1) {
			
						cam.GetComponent<Transform> ().parent = cam2.transform;
						if (controlMode == 4) {
							modeCamera ();
						}
						for (int i=0; i<contadorPeixos; i++) {
								Destroy (peixosPosats [i]);
						}
						for (int i = 0; i < contadorCorals; i++) {
							Destroy (coralsPosats [i]);
						}
						sold = 1;
						codiLogin = 0;
						canvasWait.SetActive (true);
						antirrebot = 1;
						WWWForm form = new WWWForm ();
						form.AddField ("idUser", Dades.idUser);
						// Fish codes are 1-based, so the shop index is sent plus one.
						form.AddField ("codiPeix", Dades.index + 1);
						WWW w = new WWW(Dades.url + "/fish/comprarPeix.php", form);
						StartCoroutine (login (w));

				} else {
						if (Dades.diners < preusCorals [Dades.index]) {
								mostrarAlerta ("Not enough money");
								return;
						}
						posicionar ();
				}
		}
	IEnumerator enviar1(WWW w2){
		yield return w2;
		if (w2.error == null) {
		Debug.Log(w2.text);
		canvasPosicionar.SetActive (false);
		canvasComprar.SetActive (false);
		} else {
		Debug.Log(w2.error);
		}
	}
	/// <summary>
	/// Creates an account on the chosen server with no email. The reply has the login shape and
	/// goes through the same `login` handler.
	/// </summary>
	void registrarSenseEmail(){
	canvasWait.SetActive (true);
	antirrebot = 1;
 WWWForm form = new WWWForm ();
 form.AddField ("url", Dades.url);
WWW w = new WWW (Dades.url + "/fish/registreSenseEmail.php", form);
StartCoroutine (login (w));
}  
	/// <summary>
	/// Shared handler for login, registration, purchases and sales. A status of "ok" replaces the
	/// fish and coral records and the player fields in `Dades`, refreshes the HUD, and then either
	/// spawns a just-bought item (`codiLogin` 1) or rebuilds the whole scene.
	/// </summary>
	IEnumerator login(WWW w){
		yield return w;
		if (w.error == null) {
			Debug.Log(w.text);
			var N = JSON.Parse(w.text);
			string state = N["status"];
			if (state == "ok") {
				contadorPeixos = N["peixos"].Count;
				contadorCorals = N["corals"].Count;
				for(int i=0;i<N["peixos"].Count;i++){
				// Each record becomes a new component added to this GameObject and is stored at
				// the same index as its position in the reply.
				peix newPeix = gameObject.AddComponent<peix>();
				newPeix.idPeix = N["peixos"][i]["idPeix"].AsInt;
				newPeix.codiPeix = N["peixos"][i]["codiPeix"].AsInt;
				newPeix.gana = N["peixos"][i]["gana"].AsInt;
				newPeix.tempHora = N["peixos"][i]["tempHora"].AsInt;
				newPeix.edadHora = N["peixos"][i]["edadHora"].AsInt;
				newPeix.ganaHora = N["peixos"][i]["ganaHora"].AsInt;
				newPeix.tempDeMort = N["peixos"][i]["tempDeMort"].AsInt;
				newPeix.temp = N["peixos"][i]["temp"].AsInt;
				newPeix.valorActual = N["peixos"][i]["valorActual"].AsInt;
				newPeix.edad = N["peixos"][i]["edad"].AsInt;
				newPeix.nom = N["peixos"][i]["nom"];
				newPeix.reval = N["peixos"][i]["reval"].AsInt;
				newPeix.descripcio = N["peixos"][i]["descripcio"];
				Dades.arrayPeixos [i] = newPeix;
				contadorPeixos =  i+1;
				}
				for(int i=0;i<N["corals"].Count;i++){
				coral newCoral = gameObject.AddComponent<coral>();
				newCoral.idCoral = N["corals"][i]["idCoral"].AsInt;
				newCoral.codiCoral = N["corals"][i]["codiCoral"].AsInt;
				newCoral.idUser = N["corals"][i]["idUser"].AsInt;
				newCoral.x = N["corals"][i]["x"].AsFloat;
				newCoral.y = N["corals"][i]["y"].AsFloat;
				newCoral.z = N["corals"][i]["z"].AsFloat;
				newCoral.actiu = N["corals"][i]["actiu"].AsInt;
				newCoral.edad = N["corals"][i]["edad"].AsInt;
				newCoral.descripcio = N["corals"][i]["descripcio"];
				Dades.arrayCorals[i] = newCoral;
				contadorCorals =  i+1;
				}
				Dades.idUser = N["dades"][0]["idUser"].AsInt;
				Dades.diners = N["dades"][0]["diners"].AsInt;
				// The reply carries the account's server url, which replaces `Dades.url` and is
				// saved with the email so the next launch logs in again automatically.
				Dades.url = N["dades"][0]["url"];
				Dades.email = N["dades"][0]["email"];
				Dades.nick = N["dades"][0]["nick"];
				Dades.temp = N["dades"][0]["temp"].AsInt;
				Dades.pro = N["dades"][0]["pro"].AsInt;
				Dades.nivell = N["dades"][0]["nivell"].AsInt;
				Dades.capacitat = N["dades"][0]["capacitat"].AsInt;
				Dades.punts = N["dades"][0]["punts"].AsInt;
				Dades.brut = N["dades"][0]["bruticia"].AsInt;
				int coralsCapacitat = 0;
				for(int i=0;i<contadorCorals;i++){
				if(Dades.arrayCorals[i].codiCoral == 4){
				coralsCapacitat++;
				}
				}
				// Capacity is recomputed locally: 10 plus 10 for every coral with code 4,
				// replacing the server's value. Two such corals give 30.
				Dades.capacitat = 10 + coralsCapacitat * 10;
				PlayerPrefs.SetString("email",Dades.email);
				PlayerPrefs.SetString("url",Dades.url);
				canvasWait.SetActive (false);
				canvas1.SetActive (true);
				labelDiners.text = Dades.diners.ToString();				
				labelNumPeixos.text =  contadorPeixos.ToString() + "/" + Dades.capacitat;
				labelTemp.text = Dades.temp.ToString() + "ºC";
				labelNivell.text = Dades.nivell.ToString();
				// Points are shown against the level-up target of level × 3.
				labelPunts.text = Dades.punts.ToString() + "/" + (Dades.nivell*3).ToString();
				if (Dades.pro == 1) {
					mostrarCanvasExtras ();
				} 				
				canvasBrut.GetComponent<Image>().sprite = imatgesBruticia[decodeBrut(Dades.brut)];
				canvasWait.SetActive (false);
				antirrebot = 0;
				if (codiLogin == 1) {
							soLogro.Play ();
							if (control == 1) {
								GameObject spawnejat = Instantiate (peixos [Dades.index], new Vector3 (-5, 0, -7), Quaternion.identity) as GameObject;
								peixosPosats [contadorPeixos - 1] = spawnejat;
								int calcul2 = Dades.diners - preusPeixos [Dades.index];
								botoDiners.GetComponentInChildren<Text> ().text = calcul2.ToString ();		
								Debug.Log (contadorPeixos);
								mostrarObjecte ();
							} else {
								int calcul2 = Dades.diners - preusCorals [Dades.index];
								botoDiners.GetComponentInChildren<Text> ().text = calcul2.ToString ();		
								idCoral = N ["idCoral"].AsInt;
								controlCompraCoralFeta = 1;
							posicionar();
							}
				} else {
					// After a sale or purchase the panel is still marked open, so `mostrarObjecte`
					// closes it before the rebuild.
					if (sold == 1) {
						mostrarObjecte ();
						sold = 0;
						canvasWait.SetActive (false);
						antirrebot = 0;
					}
					posarPeixos ();
					posarCorals ();
					// The first completed scene build allows the ad check in `FixedUpdate`.
					yaAnunci = true;
				}
			}else{
			// Any status other than "ok" leaves the game uninitialized and blocks the shop panel
			// through `internet`.
			mostrarAlerta("No Internet connection, game is not initialized");
			internet = 1;
			}
		} else {
		Debug.Log(w.error);
		canvasWait.SetActive (false);
		antirrebot = 0;
		// On a network error after a teardown, the scene is respawned from the records already in
		// `Dades`, so the aquarium is not left empty.
		if (sold == 1) {
			sold = 0;
			posarPeixos ();
			posarCorals ();
		}
		}
	}
	/// <summary>
	/// Spawns one object per fish record. Coordinates restart at (-5, 0, -7) and grow by 1 in X and
	/// Z per fish, so fish 1 sits at (-4, 0, -6) and fish 2 at (-3, 0, -5). Finally the follow
	/// camera is parented to the `indexCam` fish.
	/// </summary>
	private void posarPeixos() {	
	float scalar = 0;
	zPeix=-7;
	xPeix=-5;
	if (contadorPeixos == 0) {
	mostrarAlerta("You do not have any Fish yet ! Buy one at the Shop");
	return;
	}
		for (int i = 0; i < contadorPeixos; i++) {
			zPeix++;
			xPeix++;
			peixosPosats [i] = Instantiate (peixos [Dades.arrayPeixos [i].codiPeix - 1], new Vector3 (xPeix, 0, zPeix), Quaternion.identity) as GameObject;
			int edad = Dades.arrayPeixos[i].edad;
			// Scale grows with age as 3 × (1 + age/50) using float division: age 0 gives 3, 50
			// gives 6, 100 gives 9, and anything above 100 is held at 9.
			if(edad > 100){
			scalar = 9;
			}else{
				scalar = 3 * (1+(Dades.arrayPeixos [i].edad/50f));
			}
			peixosPosats [i].transform.localScale = new Vector3(scalar,scalar,scalar);
	}
	// After a sale there may be fewer fish than the stored camera index, so it wraps to the first
	// fish.
	if (indexCam >= contadorPeixos) {
		indexCam = 0;
	}
	cam.GetComponent<Transform> ().parent = peixosPosats[indexCam].GetComponent<Transform> ();
	cam.GetComponent<Transform>().position = peixosPosats[indexCam].GetComponent<Transform> ().position + new Vector3(0,5,-15);
	}
/// <summary>
/// Moves manual control to the next fish, wrapping to 0. `fiControlarPeix` runs before the index
/// changes so the old fish gets its `auto` flag cleared. The camera is then aimed along the new
/// fish's forward axis, offset by (0, 5, -10) and parented to it.
/// </summary>
public void canviarCam(){
fiControlarPeix ();
	indexCam = indexCam+1;
	Debug.Log (indexCam);
	if (indexCam >= contadorPeixos) {
		indexCam = 0;
	}
	controlarPeix ();
	Vector3 direction = peixosPosats [indexCam].GetComponent<Transform> ().forward;
	Quaternion rotation = Quaternion.LookRotation(direction);
	cam.GetComponent<Transform>().rotation = rotation;
	cam.GetComponent<Transform> ().position = peixosPosats[indexCam].GetComponent<Transform> ().position + new Vector3(0,5,-10);
	cam.GetComponent<Transform> ().parent = peixosPosats [indexCam].GetComponent<Transform> ();
}
	/// <summary>
	/// Maps dirt to a sprite index: up to 50 gives 0, 51–100 gives 1, 101–150 gives 2, and anything
	/// higher gives 3. Dirt 120 gives 2.
	/// </summary>
	private int decodeBrut(int val) {
		Debug.Log (val);
		if (val <= 50) {
			return 0;
		} else if (val <= 100) {
			return 1;
		} else if (val <= 150) {
			return 2;
		} else if (val <= 200) {
			return 3;
		}
		return 3;
	}
	/// <summary>
	/// Spawns corals at their saved coordinates. Inactive ones are still created but hidden, so
	/// `coralsPosats` indexes stay aligned with `Dades.arrayCorals`.
	/// </summary>
	private void posarCorals(){
	
		if (contadorCorals == 0) {
			return;
		}
		for (int i = 0; i < contadorCorals; i++) {
		coralsActius++;
		Vector3 posicio = new Vector3 (Dades.arrayCorals[i].x,Dades.arrayCorals[i].y,Dades.arrayCorals[i].z);
		coralsPosats [i] = Instantiate (corals [Dades.arrayCorals [i].codiCoral- 1], posicio, Quaternion.identity) as GameObject;
		if(Dades.arrayCorals[i].actiu == 0 ){
			coralsPosats[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Requests the server list from a fixed host. Only this first request does not depend on
	/// `Dades.url`.
	/// </summary>
	private void comprobarServidor(){
	WWW w = new WWW ("http://www.aquagame.example/fish/comprobarServidor.php");
	StartCoroutine (comprobarServ (w));
	}
	/// <summary>
	/// Stores every listed server, keeps the first whose "ple" is "0" (index 0 if none), sets
	/// `Dades.url` from it and then registers or logs in according to `controlServidors`. A failed
	/// request or a non-"ok" status stops the chain here.
	/// </summary>
	IEnumerator comprobarServ(WWW w){
	yield return w;
		if (w.error == null) {
			Debug.Log(w.text);
			var N = JSON.Parse(w.text);
			string state = N["status"];
				if(state == "ok"){
					for(int i=0;i<N["dades"].Count;i++){
					servidors newServ = gameObject.AddComponent<servidors>();
					newServ.idServidor = N["dades"][i]["idServidor"].AsInt;
				newServ.url = N["dades"][i]["url"];
				newServ.ple = N["dades"][i]["ple"];
				newServ.numPlayers = N["dades"][i]["numPlayers"].AsInt;
				string ple = N["dades"][i]["ple"];
				if(indexPosat !=1 && ple== "0"){
					indexMon = i;
					indexPosat = 1;
				}
				numMons = N["dades"].Count;
					Debug.Log("index Mon : "+ indexMon);
				Dades.arrayServidors[i] = newServ;
					}
				Dades.url = Dades.arrayServidors[indexMon].url;
				Debug.Log(Dades.url);
				if (controlServidors == 1) {
					registrarSenseEmail ();
				} else {
					goLoginAuto();
				}
					}
				}  else {
				Debug.Log(w.error);
				}
	}
	/// <summary>
	/// Requests a water temperature reset. It is refused with no fish, while a request is pending,
	/// or when the temperature is already 22.
	/// </summary>
	public void treureTemp() {
		soObrir.Play ();
		if(contadorPeixos == 0){
			mostrarAlerta("No fishes available");
		return;
		}
		if (antirrebot == 1) {
						return;
				}
		if (Dades.temp == 22) {
						mostrarAlerta ("Water temperature is Ok");
						return;
				}
		canvasWait.SetActive (true);
		antirrebot = 1;
		WWWForm form = new WWWForm ();
		form.AddField ("idUser", Dades.idUser);
		form.AddField ("xp", xp);
		form.AddField ("din", dine);
		WWW w = new WWW(Dades.url +  "/fish/treureTemp.php", form);
		codiClient = 2;
		StartCoroutine (client(w));
	}
	/// <summary>
	/// Requests cleaning. It is refused while pending or when dirt is already 0.
	/// </summary>
	public void treureBrut() {
		soObrir.Play ();
		if (antirrebot == 1) {
						return;
				}
	if (Dades.brut == 0) {
			mostrarAlerta ("clean not needed");
			Debug.Log (Dades.brut);
			return;
		}
		antirrebot = 1;
		canvasWait.SetActive (true);
		WWWForm form = new WWWForm ();
		form.AddField ("idUser", Dades.idUser);
		form.AddField ("xp", xp);
		form.AddField ("din", dine);
		WWW w = new WWW(Dades.url + "/fish/treureBrut.php", form);
		codiClient = 1;
		StartCoroutine (client(w));
	}
	/// <summary>
	/// Requests feeding with a reward. `Dades.menjant` is raised before the request goes out.
	/// </summary>
	public void donarMenjar(){
		if (antirrebot == 1) {
						return;
				}
		if (contadorPeixos == 0) {
						mostrarAlerta ("No fishes available");
						return;
				}
		canvasWait.SetActive (true);
		antirrebot = 1;
		Dades.menjant = 1;
		Debug.Log(Dades.url);
		WWWForm form = new WWWForm ();
		form.AddField ("idUser", Dades.idUser);
		form.AddField ("xp", xp);
		form.AddField ("din", dine);
		WWW w = new WWW(Dades.url +   "/fish/donarMenjar.php", form);
		codiClient = 3;
		StartCoroutine (client(w));
	}
	/// <summary>
	/// Chooses how to feed. If any fish is below 200 hunger, it uses the server request with its
	/// reward. Otherwise it only plays the local feeding, with no request and no reward.
	/// </summary>
	public void triarDonarMenjar(){
		soObrir.Play ();
		if (contadorPeixos == 0) {
						mostrarAlerta ("No fishes available");
						return;
				}
	int gana = 0;
		for (int i = 0; i < contadorPeixos; i++) {
			if (Dades.arrayPeixos [i].gana < 200) {
				gana = 1;
			}
		}
		if (gana == 1) {
			donarMenjar ();
		} else {

			donarMenjarSol ();
		}
}
	/// <summary>
	/// Handles replies to care, rename, level, ranking and account requests. The request kind is
	/// copied into a local before waiting, because another request can overwrite the field in the
	/// meantime; for example `recompensa` starts a level-up request that sets it to 5.
	/// </summary>
	IEnumerator client(WWW w){
		int codiClient = this.codiClient;
		yield return w;
		if (w.error == null) {
			Debug.Log(w.text);
			var N = JSON.Parse(w.text);
			string state = N["status"];
			if (state == "ok") {
				// Clean: dirt becomes 0, which maps to the cleanest sprite, and a reward is
				// granted.
				if (codiClient == 1) {
					Dades.brut = 0;
					soLogro.Play ();
					canvasWait.SetActive (false);
					antirrebot = 0;
					canvasBrut.GetComponent<Image>().sprite = imatgesBruticia[decodeBrut(Dades.brut)];
					recompensa();
				} else if (codiClient == 2) {
					Dades.temp = 22;
					soLogro.Play ();
					canvasWait.SetActive (false);
					antirrebot = 0;
					labelTemp.text = Dades.temp.ToString() + " ºC";
					recompensa();
					for(int i = 0;i<contadorPeixos;i++){
					Dades.arrayPeixos[i].temp = 200;
					}
				} else if (codiClient == 3) {
					canvasWait.SetActive (false);
					antirrebot = 0;
					donarMenjarSol ();
					recompensa();
				} else if (codiClient == 4) {
					labelNom.text = nomTF.text;
					canvasTF.SetActive (false);
					Dades.arrayPeixos [indexInventari].nom = nomTF.text;
				} else if(codiClient == 5){
				Dades.punts = 0;
				int pre = Dades.nivell * 100;
				Dades.nivell++;
				soLogro.Play ();
				labelPunts.text = Dades.punts.ToString() + "/" + (Dades.nivell*3).ToString();
				Dades.diners += pre;
				mostrarPremi(pre.ToString());
				labelDiners.text = Dades.diners.ToString();
				labelNivell.text = Dades.nivell.ToString();
				} else if (codiClient == 6) {
					rankingNick1.text = N["dades"][0]["nick"];
					rankingValor1.text = "$" + N["dades"][0]["valor"];
					idRanking1 = N["dades"][0]["idUser"].AsInt;

					rankingNick2.text = N["dades"][1]["nick"];
					rankingValor2.text = "$" +N["dades"][1]["valor"];
					idRanking2 = N["dades"][1]["idUser"].AsInt;

					rankingNick3.text = N["dades"][2]["nick"];
					rankingValor3.text = "$" +N["dades"][2]["valor"];
					idRanking3 = N["dades"][2]["idUser"].AsInt;

					rankingNick4.text = N["dades"][3]["nick"];
					rankingValor4.text = "$" +N["dades"][3]["valor"];
					idRanking4 = N["dades"][3]["idUser"].AsInt;

					rankingNick5.text = N["dades"][4]["nick"];
					rankingValor5.text = "$" +N["dades"][4]["valor"];
					idRanking5 = N["dades"][4]["idUser"].AsInt;

					rankingNick6.text = N["dades"][5]["nick"];
					rankingValor6.text = "$" +N["dades"][5]["valor"];
					idRanking6 = N["dades"][5]["idUser"].AsInt;

					rankingNick7.text = N["dades"][6]["nick"];
					rankingValor7.text = "$" +N["dades"][6]["valor"];
					idRanking7 = N["dades"][6]["idUser"].AsInt;

					rankingNick8.text = N["dades"][7]["nick"];
					rankingValor8.text = "$" +N["dades"][7]["valor"];
					idRanking8 = N["dades"][7]["idUser"].AsInt;

					rankingNick9.text = N["dades"][8]["nick"];
					rankingValor9.text = "$" +N["dades"][8]["valor"];
					idRanking9 = N["dades"][8]["idUser"].AsInt;

					rankingNick10.text = N["dades"][9]["nick"];
					rankingValor10.text = "$" +N["dades"][9]["valor"];
					idRanking10 = N["dades"][9]["idUser"].AsInt;

					
					canvasRanking.SetActive (true);
				}  else if(codiClient == 7){
				labelNick.text = string.Empty;
				labelNom2.text = nouNick;
				Dades.nick = nouNick;
				} else if(codiClient == 8){
				labelEmail.text = string.Empty;
				labelEmail2.text = nouEmail;
				Dades.email = nouEmail;
				PlayerPrefs.SetString("email",Dades.email);
				}
				antirrebot = 0;
			} else {
				antirrebot = 0;
			}
		} else {
		Debug.Log(w.error);
		canvasWait.SetActive (false);
		antirrebot = 0;
		}
	}
	/// <summary>
	/// Feeds locally: spawns food, marks every fish fully fed (200) and tells each spawned fish to
	/// go eat.
	/// </summary>
	public void donarMenjarSol(){
	spawnerMenja.GetComponent<spawnerMenjar>().spawn();
		for (int i = 0; i < contadorPeixos; i++) {
			Dades.arrayPeixos[i].gana = 200;
			Debug.Log(i);
		peixosPosats[i].GetComponent<mourePeixos>().menjar = true;
		}
	}
	/// <summary>
	/// Shows the sad face when dirt is 50 or more, the water is below 22, or any fish is below 200
	/// hunger. Otherwise it shows the happy face.
	/// </summary>
	public void comprobacioEstat(){
		int mal = 0;
		for (int i = 0; i < contadorPeixos; i++) {
			if (Dades.arrayPeixos[i].gana < 200) {
				mal = 1;
			}
		}
		if (Dades.brut >= 50 || Dades.temp < 22 || mal == 1 ) {
			cara.GetComponent<Image>().sprite = caraTrista;
		} else {
			cara.GetComponent<Image>().sprite = caraContenta;
			}
	}
	public void mostrarAlerta(string alert){
	alerta.SetActive (true);
	labelAlerta.GetComponent<Text> ().text = alert;
	}
	public void ocultarAlerta(){
	alerta.SetActive (false);
	}
	/// <summary>
	/// Grants a care reward: an effect now and a second one after 1 second through `Invoke` (the
	/// string must match the method name `dspa`), plus 10 coins and 1 point. Reaching exactly level
	/// × 3 points starts a level up; at level 2, the sixth reward triggers it.
	/// </summary>
	public void recompensa(){
		Instantiate (rexp, new Vector3 (0, 0, 0), Quaternion.identity);
		Invoke ("dspa", 1f);
		soLogro.Play ();
		Dades.diners = Dades.diners + 10;
		Dades.punts = Dades.punts + 1;
		labelDiners.text = Dades.diners.ToString();
		int calcul = Dades.nivell * 3;
		labelPunts.text = Dades.punts.ToString() +"/" + calcul.ToString();
		if (Dades.punts == calcul) {
			goPujarNivell();
		}
	}
	public void dspa(){
		Instantiate (repa, new Vector3 (0, 0, 0), Quaternion.identity);
	}
	public void goPujarNivell(){
		WWWForm form = new WWWForm ();
		form.AddField ("idUser", Dades.idUser);
		WWW w = new WWW (Dades.url + "/fish/pujarNivell.php", form);
		codiClient = 5;
		StartCoroutine (client (w));
	}
	public void mosrtarTF(){
		soObrir.Play ();
		canvasTF.SetActive (true);
	}
	public void ocultarTF(){
		soTancar.Play ();
		canvasTF.SetActive (false);
	}
	/// <summary>
	/// An empty name sends nothing, although the request kind is already set to 4.
	/// </summary>
	public void cambiarNom(){
				nouNom = nomTF.text;
				codiClient = 4;
				if(nouNom==string.Empty){
						return;
				}
				WWWForm form = new WWWForm ();
				form.AddField ("idPeix", Dades.arrayPeixos [indexInventari].idPeix);
				form.AddField ("nom",nouNom);
				WWW w = new WWW(Dades.url + "/fish/cambiarNom.php",form);
				StartCoroutine(client(w));
	}
	/// <summary>
	/// Opens the social canvas and loads the ranking. `controlCanvas` allows only one of social and
	/// settings at a time.
	/// </summary>
	public void obrirSocial(){
				soObrir.Play ();
				if (controlCanvas == 1) {
					return;
				}
				controlCanvas = 1;
				canvasSocial.SetActive (true);
				getRanking ();
	}
	public void tancarSocial(){
				controlCanvas = 0;
				canvasSocial.SetActive (false);
				canvasRanking.SetActive (false);
				soTancar.Play ();
	}
	public void obrirSetts(){
				soObrir.Play ();
				if (controlCanvas == 1) {
					return;
				}
				controlCanvas = 1;
				canvasSetts.SetActive (true);
	}
	public void tancarSetts(){
				controlCanvas = 0;
				canvasSetts.SetActive (false);
				soTancar.Play ();
	}
	public void obrirPremium(){
				soObrir.Play ();
				labelEmail2.text = Dades.email;
				labelNom2.text = Dades.nick;
				canvasPremium.SetActive (true);
	}
	public void tancarPremium(){
				canvasPremium.SetActive (false);
				soTancar.Play ();
	}

	/// <summary>
	/// Toggles sound by writing or deleting the "so" key. `FixedUpdate` restarts music only while
	/// that key exists.
	/// </summary>
	public void posarSo(){
		if(controlSo == 0){
			PlayerPrefs.SetInt ("so", 1);
		controlSo = 1;
			melodia.Play ();
			soUnderwater.Play ();
			botoSo.GetComponent<Image> ().sprite = soOn;
		} else {
			PlayerPrefs.DeleteKey("so");
			controlSo = 0;
			melodia.Stop ();
			soUnderwater.Stop ();
			botoSo.GetComponent<Image> ().sprite = soOff;
		}
	}
	public void sortir(){
		soTancar.Play ();
		Application.Quit ();
	}
	public void mostrarPremi(string valor){
		premi.text = valor;
		canvasPremi.SetActive (true);
	}
	public void ocultarPremi(){
		canvasPremi.SetActive (false);
		soTancar.Play ();
	}
	/// <summary>
	/// Sells the selected fish for the `valorActual` last computed by `posarImatges`. The camera is
	/// detached and all spawned objects are destroyed first, so the `login` reply can rebuild the
	/// scene from scratch.
	/// </summary>
	public void sell(){
		soObrir.Play ();
		cam.GetComponent<Transform> ().parent = cam2.transform;
		if (controlMode == 4) {
			modeCamera ();
		}
		for (int i=0; i<contadorPeixos; i++) {
			Destroy (peixosPosats [i]);
		}
		for (int i = 0; i < contadorCorals; i++) {
			Destroy (coralsPosats [i]);
		}
		canvasWait.SetActive (true);
		antirrebot = 1;
		sold = 1;
		codiLogin = 0;
		soLogro.Play ();
		WWWForm form = new WWWForm ();
		form.AddField ("idPeix", Dades.arrayPeixos [indexInventari].idPeix);
		form.AddField ("idUser", Dades.idUser);
		form.AddField ("valor", valorActual.ToString());
		WWW w = new WWW (Dades.url+"/fish/vendrePeix.php", form);
		StartCoroutine (login (w));
	}
	/// <summary>
	/// Fetches the ranking with a plain request, with no form fields.
	/// </summary>
	public void getRanking(){
		codiClient = 6;
		WWW w = new WWW (Dades.url + "/fish/getRanking.php");
		StartCoroutine (client (w));
	}
	/// <summary>
	/// Changes the player nickname when the input is not empty. `client` applies it on success.
	/// </summary>
	public void canviarNom(){
		soObrir.Play ();
		if (labelNick.text != string.Empty) {
			nouNick = labelNick.text;
			WWWForm form = new WWWForm ();
			form.AddField ("nom", nouNick);
			form.AddField ("idUser", Dades.idUser);
			WWW w = new WWW (Dades.url + "/fish/canviarNick.php", form);
			codiClient = 7;
			StartCoroutine (client (w));
		} else {
			mostrarAlerta ("Must enter a valid name");
		}
	}
	/// <summary>
	/// Changes the account email when the input is not empty. `client` applies it and saves it on
	/// success.
	/// </summary>
	public void canviarEmail(){
		soObrir.Play ();
		if (labelEmail.text != string.Empty) {
			nouEmail = labelEmail.text;
			WWWForm form = new WWWForm ();
			form.AddField ("email", nouEmail);
			form.AddField ("idUser", Dades.idUser);
			WWW w = new WWW (Dades.url + "/fish/canviarEmail.php", form);
			codiClient = 8;
			StartCoroutine (client (w));
		} else {
			mostrarAlerta ("Must enter a valid email");
		}
	}
	/// <summary>
	/// Toggles the "ads" key. While it exists, `FixedUpdate` never shows the ad.
	/// </summary>
	public void treureAds(){
		soObrir.Play ();
		if (PlayerPrefs.HasKey ("ads")) {
			PlayerPrefs.DeleteKey ("ads");
			botoAds.GetComponent<Image> ().sprite = ics;
		} else {
			PlayerPrefs.SetInt ("ads", 1);
			botoAds.GetComponent<Image> ().sprite = vist;
		}
	}
	/// <summary>
	/// Toggles the "extras" key and the two extra buttons. `Start` restores the buttons from the
	/// same key.
	/// </summary>
	public void mostrarExtras(){
				if (PlayerPrefs.HasKey ("extras")) {
					Debug.Log ("Fillde puta 1");
						botoExtra1.SetActive (false);
						botoExtra2.SetActive (false);
						botoExtres.GetComponent<Image> ().sprite = ics;
						PlayerPrefs.DeleteKey ("extras");
				} else {
				Debug.Log ("Fillde puta 2");
						PlayerPrefs.SetInt ("extras", 1);
						botoExtra1.SetActive (true);
						botoExtra2.SetActive (true);
						botoExtres.GetComponent<Image> ().sprite = vist;
				}
	}
	public void mostrarCanvasExtras(){
	canvasExtras.SetActive (true);
	}
	/// <summary>
	/// Sets `extra1` on every spawned fish. `controlarPeix` refuses manual control while any fish
	/// has it.
	/// </summary>
	public void goBotoExtra1(){
	soObrir.Play ();
	if (contadorPeixos == 0) {
						mostrarAlerta ("No fishes available");
						return;
				}
	for (int i = 0; i < contadorPeixos; i++) {
			peixosPosats[i].GetComponent<mourePeixos> ().extra1 = 1;
		}
	}
	/// <summary>
	/// Pointer handlers for the rise, dive and turn buttons. Each flag holds while the button is
	/// pressed and is applied in `FixedUpdate`.
	/// </summary>
	public void OnPointerDown(){
	pujar = true;
	}
	public void OnPointerUp(){
	pujar = false;
	}

public void OnPointerDown2(){
	baixar = true;
	}
	public void OnPointerUp2(){
	baixar = false;
	}

	public void OnPointerDown3(){
	rodar1 = true;
	}
	public void OnPointerUp3(){
		rodar1 = false;
	}
public void OnPointerDown4(){
	rodar2 = true;
	}
	public void OnPointerUp4(){
		rodar2 = false;
	}
	/// <summary>
	/// Turns the controlled fish by a single 15-degree step around Y, instead of the
	/// 1-degree-per-step held turn.
	/// </summary>
	public void goRodar1(){
	peixosPosats[indexCam].GetComponent<Transform>().Rotate(new Vector3(0f, 15f, 0f));
	}
	public void goRodar2(){
	peixosPosats[indexCam].GetComponent<Transform>().Rotate(new Vector3(0f, -15f, 0f));
	}
	/// <summary>
	/// Opens the coin purchase page in the browser, with the account email appended as a query
	/// value.
	/// </summary>
	public void obrirComrarCoinsWeb(){
		soObrir.Play ();
		Application.OpenURL ("http://www.aquagame.example/3DAquarium/payment.php?email=" + Dades.email);
	}
	/// <summary>
	/// Shows the promotion and hides the normal canvas. `promocio` blocks `mostrarCanvasNormal`
	/// until `tancarPromocio` clears it.
	/// </summary>
	public void obrirPromocio(){
	canvasNormal.SetActive (false);
	canvasPromocio.SetActive (true);
	promocio = 1;
	}
	public void tancarPromocio(){
	soTancar.Play ();
	canvasNormal.SetActive (true);
	canvasPromocio.SetActive (false);
	promocio = 0;
	}
}
