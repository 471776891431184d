// Stand-in for 2D Toolkit's sprite (tk2dSprite). No art is drawn here: the sprite's name and its colour are kept.
using UnityEngine;

public class tk2dSprite : Component
{
	public Color color = new Color (1, 1, 1, 1);
	public string spriteName;

	public void SetSprite (string newSpriteName)
	{
		spriteName = newSpriteName;
	}
}
