// Stand-in for EZ GUI (AnBSoft): own code written from the game's calls. Sprite text and packed (animated) sprites.
using UnityEngine;

/// <summary>A text label; Text keeps what was set.</summary>
public class SpriteText : MonoBehaviour
{
	string text = "";

	public string Text
	{
		get { return text; }
		set { text = value; }
	}
}

/// <summary>An animated sprite; keeps the animation and frame it was told to show.</summary>
public class PackedSprite : MonoBehaviour
{
	/// <summary>Name of the animation last played or framed (null if none).</summary>
	public string CurrentAnim;
	/// <summary>Frame last set with SetFrame (0 after PlayAnim).</summary>
	public int CurrentFrame;

	public void PlayAnim(string name)
	{
		CurrentAnim = name;
		CurrentFrame = 0;
	}

	public void SetFrame(string anim, int frame)
	{
		CurrentAnim = anim;
		CurrentFrame = frame;
	}
}
