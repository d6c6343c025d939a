using UnityEngine;

public class GuardianSuiteSleepingManSceneController : MonoBehaviour
{
    public GameObject Key;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    private void Navigate()
    {
        // Key visibility is restored here on navigation, and also by the key's own Start.
        if(GameManager.Instance.State.IsGuardianSuiteSleepingManKeyTaken)
        {
            Key.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the embed only once both the card and the key are taken, whichever item arrived last.
    /// </summary>
    private void ItemAdded(HUDController.InventoryItem item)
    {
        // Used to close the Inventory Panel when all inventory items have been added for this scene. //
        if ((this.gameObject.transform.parent.gameObject).GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
            GameManager.Instance.State.IsGuardianSuiteSleepingManCardTaken && GameManager.Instance.State.IsGuardianSuiteSleepingManKeyTaken)
        {
            this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound()
    {

    }
}
