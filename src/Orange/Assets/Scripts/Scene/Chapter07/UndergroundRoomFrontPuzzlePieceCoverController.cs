/*
 * Removes the cover over the puzzle piece. A click records the removal, plays the door sound and
 * fades and slides the cover away over 1.5 s with input blocked, then disables the cover. Start
 * hides it if it was already removed.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// Summary description for UndergroundRoomFrontPuzzlePieceCoverController
/// </summary>
public class UndergroundRoomFrontPuzzlePieceCoverController: MonoBehaviour 
{

	// Use this for initialization
	void Start () 
    {
        if (GameManager.Instance.State.IsUndergroundRoomFrontPuzzlePieceCoverRemoved) gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }

    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        GameManager.Instance.State.IsUndergroundRoomFrontPuzzlePieceCoverRemoved = true;
        GameManager.Instance.HUD.SoundEffects.Play("UndergroundRoomFront_OpenSecretDoor");
        // With the collider off, the cover takes no repeat clicks during the 1.5 s animation.
        collider.enabled = false;

        GameManager.Instance.HUD.BlockInput();

        // Fade out and slide the cover, then disable gameobject
        HOTween.To(GetComponent<tk2dSprite>(), 1.5f, new TweenParms().Prop("color", Color.clear).OnComplete(
            delegate()
            {
                // Input returns only when the fade ends. Both tweens last 1.5 s, so the slide is
                // done too.
                GameManager.Instance.HUD.AllowInput();
                gameObject.SetActive(false);
            }
        ));

        HOTween.To(transform, 1.5f, new TweenParms().Prop("localPosition", new Vector3(-50.5f, 1.5f, 0.1f)));
    }
}
