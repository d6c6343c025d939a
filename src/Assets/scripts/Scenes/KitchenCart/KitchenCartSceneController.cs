/*
 * Restores the kitchen cart scene from saved state. Navigate starts background music and
 * re-applies each finished step. ItemAdded closes the embedded panel once the scene's reward item
 * arrives.
 */
using UnityEngine;
using Holoville.HOTween;

public class KitchenCartSceneController : MonoBehaviour
{
    public GameObject Vent;
    public GameObject Spatula;
    public GameObject Stool;
    public GameObject DrawerNav;

    public GameObject BackgroundMusic;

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
        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }

        if (GameManager.Instance.State.IsKitchenCartVentScrewsRemoved)
        {
            // Color.clear leaves the vent object in place but fully transparent.
            Vent.GetComponent<tk2dSprite>().color = Color.clear;
        }

        if(GameManager.Instance.State.IsKitchenCartStoolDragComplete)
        {
            Stool.collider.enabled = false;
            // -60.5 is the same x limit the stool drag stops at, so a finished stool reappears at
            // its end spot with its collider off.
            Stool.transform.localPosition = new Vector3(-60.5f, -27.5f, 0.16f);
        }

        if(GameManager.Instance.State.IsKitchenCartSpatulaTaken)
        {
            Spatula.SetActive(false);
        }

        if(GameManager.Instance.State.IsKitchenCartCorkscrewTaken)
        {
            DrawerNav.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the embed panel only in an embedded scene, when the added item is its
    /// AllItemsFoundReward.
    /// </summary>
    private void ItemAdded(HUDController.InventoryItem item)
    {
        // Used to close the Inventory Panel when all inventory items have been added for this scene. //
        if ((this.gameObject.transform.parent.gameObject).GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
            item == (this.gameObject.transform.parent.gameObject).GetComponent<HOScene>().AllItemsFoundReward)
        {
            this.gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound()
    {

    }
}
