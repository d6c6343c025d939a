using UnityEngine;

public class PyramidDoorAnswer : MonoBehaviour
{
	public tk2dSprite red;
	public tk2dSprite blue;
	public tk2dSprite yellow;
	
	/// <summary>
	/// Copies the sprite and color of the gem with the given color onto the given sprite
	/// </summary>
	public void SetSpriteForColor(PyramidDoorGem.Color color, tk2dSprite sprite)
	{
		tk2dSprite sourceSprite = null;
		
		switch(color)
		{
			case PyramidDoorGem.Color.Blue:
				sourceSprite = this.blue;
				break;
			case PyramidDoorGem.Color.Red:
				sourceSprite = this.red;
				break;
			case PyramidDoorGem.Color.Yellow:
				sourceSprite = this.yellow;
				break;
			// An unknown color logs an error and leaves the target sprite unchanged.
			default:
				Debug.LogError("Unknown gem color: " + color);
				return;
		}
		
		sprite.SetSprite(sourceSprite.Collection, sourceSprite.spriteId);
		sprite.color = sourceSprite.color;
	}
}
