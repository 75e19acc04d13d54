using UnityEngine;

/// <summary>
/// The game's global values (state, settings, statistics). The values below are the first-run
/// ones; TesteAnimacao.Start replaces the saved ones with those from PlayerPrefs.
/// </summary>
public static class Global {

	// "pt", "eng", "esp" or "ale". Only the "audiosplash" scene reads the device language, so the
	// start through LoadingInicial keeps this one: the book's own language.
	public static string language = "pt";
	// "android", "ios" or "facebook"; SocialLanlenor.Awake always sets "android".
	public static string platform = "android";
	public static string versaoandroid = "1.0";
	public static string versao = "1.0";

	// the home scene, and the scene Loading opens next
	public static string homeCenaProjeto = "PopUpBook";
	public static string destScene = "";

	// stats server (on this machine)
	public static string urlServidor = "http://127.0.0.1:8089/stats/";
	public static bool onlineBD = false;
	public static int downloads = 0;
	public static int downloadsObjetivo = 0;

	// device data sent to the stats server
	public static string myId = "";
	public static string myName = "";
	public static string myModel = "";
	public static string mygraphicName = "";
	public static string myOS = "";
	public static string myAccel = "0";
	public static string myGyro = "0";

	// true = demo. Only a purchase (TesteAnimacao.compraPadrao) changes it.
	public static bool free = true;
	// name on an evaluation copy; empty = a normal copy
	public static string myNameTest = "";
	public static bool bClicouCompraHome = false;
	// which button opened the "Idade" page: "Publish", "Options", "Buy" or "BuyGui"
	public static string origemIdade = "";

	// content mode and camera, as GuiFixaTelvovo.OnEnter sets them at the start
	public static string modoConteudo = "3DFixo";
	public static string cameraType = "3D";
	public static string aparelhoToShow = "";
	public static bool bCameraRV = false;
	public static bool veioMenuVR = false;
	public static bool bCancelaRA = false;
	public static bool bMochila = false;
	public static bool bVirtualTouch = false;
	public static string dragItemDe = "";

	// options (saved as "1"/"0"); tilt off pins the camera to the TesteAnimacao init pose
	public static bool bMusic = true;
	public static bool bEffect = true;
	public static bool bLocucao = true;
	public static bool bTilt2 = false;
	public static bool bShare = true;

	// usage counters (saved under the same names, sent to the stats server)
	public static int countPaginacao = 0;
	public static int countConteudoMochila = 0;
	public static int countFoto = 0;
	public static int countHotsite = 0;
	public static int countBuy = 0;
	public static int countBuyFinish = 0;
	public static int countBuyRestaurada = 0;
	public static int countHelp = 0;
	public static int countHelpVR = 0;
	public static int countHelpAR = 0;
	public static int countShareFace = 0;
	public static int countShareTwitter = 0;
	public static int countShareInsta = 0;
	public static int countRV = 0;
	public static int countRAFounded = 0;
	public static int countRA = 0;
	public static int countRVRA = 0;
	public static int countTouchEnd = 0;
	public static int countRVEnd = 0;
	public static int countRAEnd = 0;
	public static int countRVRAEnd = 0;
	public static int countAvaliar = 0;

	public static bool bFirstTime = true;
	// true skips loading the panel textures from Resources
	public static bool debug = false;

	// from the RV product (HUD); platformCamera turns RAShowTag's marker handling on
	public static bool close = false;
	public static bool platformCamera = true;
	public static bool platformWeb = false;

	// a page-view hit
	public static void analytics(string page){
		Debug.Log("[analytics] " + page);
	}
}
