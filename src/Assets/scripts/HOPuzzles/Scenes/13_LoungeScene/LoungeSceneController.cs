using UnityEngine;

public class LoungeSceneController : MonoBehaviour {

	public GameObject Bottle;
	public GameObject Hugh;
	public GameObject BackgroundMusic;
	
	// Use this for initialization
	void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {
		
	}

	void Navigate()
	{
        //  BackgroundMusic
        if(BackgroundMusic!=null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }

		GameManager.Instance.HUD.SoundEffects.Play("Lounge_AmbientNoise", true);

		if(GameManager.Instance.State.IsLoungeTableVinegarTaken)
		{
			Bottle.SetActive(false);
		}
        if (GameManager.Instance.State.IsYachtGameBeaten)
        {
            Hugh.SetActive(false);
        }
    }	

	void ItemAdded(HUDController.InventoryItem item)
	{
		// Checked on every item addition. The level change runs only once both the mirror is given
		// and the safe cell is taken.
		if(GameManager.Instance.State.IsLoungeGoldenMirrorGiven && GameManager.Instance.State.IsHiddenCompartmentSafeOpenCellTaken)
		{	
			// Kill all running tweens before going to the next scene
			Holoville.HOTween.HOTween.Kill();

			// Transition to the next level
			GameManager.Instance.State.ActiveLevel = 11;
			// ActiveLevel is set before saving, so the save already points at level 11.
			GameManager.Instance.SaveGame();
			GameManager.Instance.LoadLevel(GameManager.Instance.State.ActiveLevel);
		}
	}

	void HiddenObjectsFound()
	{

	}
}
