/*
 * Mirrors the guardian suite state in this view on Navigate: after the chair drag, Chair1 is
 * swapped for Chair2, and the wainscoting is shown once its piece is placed. ItemAdded closes the
 * embed panel when the embed scene's reward is added.
 */
using UnityEngine;

public class GuardianSuiteMirrorSceneController : MonoBehaviour {

	public GameObject Chair1;
    public GameObject Chair2;
    public GameObject Wainscoating;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Navigate () {
        if (GameManager.Instance.State.IsGuardianSuiteChairDragComplete) {
        	Chair1.SetActive(false);
            Chair2.SetActive(true);
		}

		if(GameManager.Instance.State.IsHiddenCompartmentWainscotingPiecePlaced) {
			Wainscoating.SetActive(true);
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
