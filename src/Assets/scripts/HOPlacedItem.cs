/*
 * Click handler for a placed item image. With an inventory item selected, a click returns that
 * item and queues a refusal line. Otherwise the scene collects this object's parent item.
 */
using UnityEngine;

public class HOPlacedItem : MonoBehaviour
{
    private GameObject hoItemObject;
    private GameObject hoGroupObject;
    private GameObject hoSceneObject;

    // Use this for initialization
    void Start()
    {
        // Expects a hierarchy of group, then item, then this object; Start caches the parent item
        // and the nearest HOScene ancestor.
        hoItemObject = gameObject.transform.parent.gameObject;
        hoGroupObject = hoItemObject.transform.parent.gameObject;
        hoSceneObject = this.transform.GetComponentInParent<HOScene>().gameObject;
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnMouseUpAsButton()
    {
        if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
            GameManager.Instance.HUD.ReturnSelectedItem();
            GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
        } else {
            HOScene hoScene = hoSceneObject.GetComponent<HOScene>();
            hoScene.CollectItem(hoItemObject);
        }
    }
}
