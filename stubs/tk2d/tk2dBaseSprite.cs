// Stand-in for 2D Toolkit's tk2dBaseSprite: the sprite an animator shows, with the tint colour it is drawn with.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
}
