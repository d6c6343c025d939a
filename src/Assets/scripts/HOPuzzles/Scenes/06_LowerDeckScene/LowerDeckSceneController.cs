/*
 * Sets up the lower deck scene when Navigate is called. It starts the background music, then
 * either plays the man's departure cutscene or, if he already left, shows the fallen camera's
 * final frame and hides him. It also disables the fallen-camera link once the cell is taken and
 * starts looping ambient sound. ItemAdded closes the parent embed panel when that embed's reward
 * item arrives.
 */
using UnityEngine;
using System.Collections;

public class LowerDeckSceneController : MonoBehaviour {

	public GameObject Man;
    public GameObject BackgroundMusic;
    public GameObject FallenCameraEmbed;

	void Start()
	{

	}

	void Update()
	{

	}

    /// <summary>
    /// Cutscene timeline: input is blocked and the movie frame shown at once. At 2 s the departed
    /// flag is saved and the man starts walking. At 7.5 s the frame hides. At 11.5 s the journal
    /// entry is added and input is allowed again.
    /// </summary>
    IEnumerator ManDeparting()
        {
            GameManager.Instance.HUD.ShowMovieFrame(null);
            
            GameManager.Instance.HUD.BlockInput();

            yield return new WaitForSeconds(2.0F);

            GameManager.Instance.State.IsLowerDeckManDeparted = true;
            Man.GetComponent<LowerDeckManController>().Play();

            yield return new WaitForSeconds(5.5F);

            GameManager.Instance.HUD.HideMovieFrame();

            yield return new WaitForSeconds(4.0F);

            // Animation complete
            GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().AddContentToJournal();

            GameManager.Instance.HUD.AllowInput();
        }

    void Navigate()
    {
        //  BackgroundMusic
        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }

        // Detect if man has already left - If so, don't show him, and show the camera already fallen
        if (!GameManager.Instance.State.IsLowerDeckManDeparted)
        {
            StartCoroutine(ManDeparting());
        }
        else
        {
            LowerDeckCameraFallingController CameraFallingController = Man.GetComponent<LowerDeckManController>().CameraFalling.GetComponent<LowerDeckCameraFallingController>();

            // Every frame but the last is hidden and the last is shown, which recreates the end of
            // the falling animation without playing it. The array needs at least one frame.
            for (int i = 0; i < CameraFallingController.CameraFallingFrames.Length - 1; i++)
            {
                CameraFallingController.CameraFallingFrames[i].SetActive(false);
            }
            CameraFallingController.CameraFallingFrames[CameraFallingController.CameraFallingFrames.Length - 1].SetActive(true);
            Man.SetActive(false);
        }

        if(GameManager.Instance.State.IsLowerDeckFallenCameraCellTaken)
        {
            // Every handler in that component checks this.enabled, so disabling it stops the link
            // from reacting while its object stays in place.
            FallenCameraEmbed.GetComponent<LowerDeckCameraFallenNavigationController>().enabled = false;
        }
        
        GameManager.Instance.HUD.SoundEffects.Play("LowerDeck_AmbientNoise", true, true);
	}

	void ItemAdded(HUDController.InventoryItem item)
	{
		// This only applies when the scene's parent HOScene is an Embed. Receiving that scene's
		// AllItemsFoundReward closes its EmbedPanel child.
		if(this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed)
		{	
			if(item == this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
			{
				this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
			}
		}
	}

	void HiddenObjectsFound()
	{
        
	}
}
