/*
 * Handles the cane beside the train conductor. It can be taken only while the conductor's Away
 * pose is active, and taking it saves the flag, plays a grab sound, adds the cane to the inventory
 * and hides this object. A click at any other time plays his lend-refusal video the first time and
 * his block video after that.
 */
using UnityEngine;

public class TrainConductorCaneController : MonoBehaviour {

    public GameObject Away;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnMouseEnter()
    {
        if( !GameManager.Instance.HUD.IsInputOverGUI )
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }
    
    void OnMouseExit()
    {
        if( !GameManager.Instance.HUD.IsInputOverGUI )
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }
    
    void OnMouseUpAsButton()
    {
        if( !GameManager.Instance.HUD.IsInputOverGUI )
        {
            if(Away.activeSelf)
            {
                GameManager.Instance.State.IsTrainConductorCaneTaken = true;
                GameManager.Instance.HUD.SoundEffects.Play("TrainConductor_GrabCane");
                
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                GameManager.Instance.HUD.ShowInventoryDialog( HUDController.InventoryItem.Cane );
                this.gameObject.SetActive(false);
            }
            else if (!GameManager.Instance.State.IsTrainConductorCaneWarningGiven)
            {
                GameManager.Instance.State.IsTrainConductorCaneWarningGiven = true;
                // Away's parent carries the TrainConductorManController; the saved warning flag
                // makes CaneWarning play only once.
                GameObject sceneController = Away.transform.parent.gameObject;
                sceneController.GetComponent<TrainConductorManController>().CaneWarning();
            }
            else
            {
                GameObject sceneController = Away.transform.parent.gameObject;
                sceneController.GetComponent<TrainConductorManController>().CaneBlock();
            }
        }
    }
}
