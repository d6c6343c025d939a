/*
 * Closes the chair embed when the parent HOScene is an embed and both the chair's nut and wrench
 * have been taken, checked whenever any item is added, whatever that item is.
 */
using UnityEngine;

public class UpperDeckChairSceneController : MonoBehaviour 
{
	private void Start()
	{

	}
	
	private void Update()
	{
		
	}
	
	private void Navigate()
	{

	}

    private void ItemAdded(HUDController.InventoryItem item)
    {
		if (transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
            GameManager.Instance.State.IsUpperDeckChairNutTaken &&
            GameManager.Instance.State.IsUpperDeckChairWrenchTaken)
        {
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound()
    {
		
    }
}
