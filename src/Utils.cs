using UnityEngine;

public class Utils {
	
	public Utils ()
	{
		
	}
	public static string FormatTime(float t)
	{
		// Integer division gives whole units, so 3725 s yields 1 h and 2 min.
		float hor = Mathf.FloorToInt(t)/60/60;
		float min = Mathf.FloorToInt(t) % 3600/60;
		float sec = Mathf.Floor(t % 60);
		return hor.ToString("00")+":"+min.ToString("00")+":"+sec.ToString("00");
	}
	
	public static string FormatTimeMili(float t)
	{
		// Minutes wrap each hour: 3725.25 prints 02:05.250.
		float min = Mathf.FloorToInt(t) % 3600/60;
		float sec = (Mathf.Floor((t % 60)*1000)/1000);
		return min.ToString("00")+":"+sec.ToString("00.000");
	}
	
	public static void HideObject(GameObject objectHided)	
	{
		Renderer[] mRenderers = objectHided.GetComponentsInChildren<Renderer>();
		if(mRenderers != null)
		for(int i = 0; i<mRenderers.Length;i++)
		{
			mRenderers[i].enabled = false;	
		}
	}
	
	public static void ShowObject(GameObject objectShowed)	
	{
		Renderer[] mRenderers = objectShowed.GetComponentsInChildren<Renderer>();
		// The list holds objectShowed's own renderer too; a single one, on the object or a child,
		// is enabled alone, and with none there is nothing to show.
		if(mRenderers.Length>1)
		{
			for(int i = 0; i<mRenderers.Length;i++)
			{
				mRenderers[i].enabled = true;	
			}
		}
		else if(mRenderers.Length == 1)
		{
			mRenderers[0].enabled = true;
		}
	}
}
