/*
 * Hotspot for one music track. A click plays background music named after this GameObject and
 * queues the Dialog text on the title screen camera's dialog controller.
 */
using UnityEngine;

public class TitleScreenExtrasRoomMusicTrackController : MonoBehaviour
{
	public string Dialog = string.Empty;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	void OnMouseEnter()
	{
		//Swap to our new cursor
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}
	
	void OnMouseExit()
	{
		//Reset back to default cursor
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}
	
	void OnMouseUpAsButton()
	{
		Debug.Log("Track clicked: " + this.gameObject.name);
        // The GameObject's name is the track key, so renaming the object changes which music is
        // requested.
        GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().PlayBackgroundMusic(this.gameObject.name);

		GameObject.Find("TitleScreenCamera").GetComponent<TitleScreenDialogController>().QueueDialog(Dialog);
	}
}
