/*
 * Restores the guardian suite on Navigate: music and ambient sound, the placed wainscoting piece,
 * the hidden compartment and the moved chair. The first visit completes the C4EnterTheSuite task,
 * guarded by IsGuardianSuiteVisited so it happens once. Once the chair drag is done, the chair's
 * collider is disabled so it can no longer be dragged.
 */
using UnityEngine;

public class GuardianSuiteC4SceneController : MonoBehaviour {

	public GameObject Wainscoating;
    public GameObject Chair;
    public GameObject BackgroundMusic;
    public GameObject HiddenCompartment;

	// Use this for initialization
	void Start () {

        if (GameManager.Instance.State.IsGuardianSuiteChairDragComplete)
        {
            // Puts the chair at its moved-aside place on scene start when the drag was finished
            // earlier.
            Chair.transform.localPosition = new Vector3(-250.0f, -57.5f, 0.1f);
            Chair.collider.enabled = false;
        }
    }
	
	// Update is called once per frame
	void Update () {

    }

	void Navigate () {
        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }

		if (GameManager.Instance.State.IsHiddenCompartmentWainscotingPiecePlaced) {
			Wainscoating.SetActive(true);
		}

        GameManager.Instance.HUD.SoundEffects.Play("GuardianSuite_AmbientNoise", true, true);
        if(GameManager.Instance.State.IsGuardianSuiteVisited == false)
        {
            GameManager.Instance.State.IsGuardianSuiteVisited = true;
            GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C4EnterTheSuite);
        }

        if (GameManager.Instance.State.IsGuardianSuiteChairDragComplete)
        {
            HiddenCompartment.SetActive(true);
            Vector3 pos = Chair.transform.localPosition;
            // -250.5 is the same right-hand limit at which GuardianSuiteChairController ends the
            // drag.
            pos.x = -250.5f;
            Chair.transform.localPosition = pos;
            Chair.collider.enabled = false;
        }
    }

    void ItemAdded(HUDController.InventoryItem item)
    {
        if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    void HiddenObjectsFound()
    {

    }
	
}
