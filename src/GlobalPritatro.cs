using UnityEngine;

/// <summary>
/// Global values of the RV product screen (HUD).
/// </summary>
public static class GlobalPritatro {
	// phone shown by HUD: "motog", "motox" or "motoxx". Moto X uses HUD's main texts
	// (vComponenteStr) and icons.
	public static string versaoMoto = "motox";
}
