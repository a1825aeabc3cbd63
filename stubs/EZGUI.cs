// Stand-in for the EZ GUI controls that the game uses: text fields hold their text, and the sprite
// prints the animation it plays.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text = "";
}

public class UITextField : MonoBehaviour
{
	public string Text = "";
}

public class PackedSprite : MonoBehaviour
{
	public void PlayAnim(int animation, int frame)
	{
		System.Console.WriteLine("[anim] " + gameObject.name + " " + animation + " " + frame);
	}
}
