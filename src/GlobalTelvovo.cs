using UnityEngine;

/// <summary>
/// Telvovo's own global values.
/// </summary>
public static class GlobalTelvovo {
	// name of the item being dragged; empty = none (MouseOrbit compares with string.Empty)
	public static string itemDragMouse = "";
	// free progression: shows Next on unfinished game pages (off: the progress gate holds)
	public static bool bProgressao = false;
}
