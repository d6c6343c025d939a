/*
 * Opens the walnut bag on the station platform. A click that is not over the HUD plays the opening
 * sound, activates BagOpen and deactivates this closed bag, so the open bag replaces it.
 */
using UnityEngine;

public class TrainStationBagClosedController : MonoBehaviour {

	public GameObject BagOpen;
	
	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}
	
	private void OnMouseEnter()
	{
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    private void OnMouseExit()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	private void OnMouseUpAsButton()
	{		
        if (!GameManager.Instance.HUD.IsInputOverGUI)
		{
            GameManager.Instance.HUD.SoundEffects.Play("TrainStationPlatform_OpenWalnutsBag");
			BagOpen.SetActive(true);
			// Once deactivated, this object no longer receives mouse events, so further clicks go
			// to the open bag.
			gameObject.SetActive(false);
		}	
	}
	
}
