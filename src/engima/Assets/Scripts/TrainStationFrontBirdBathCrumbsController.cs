/*
 * Lets the player put cracked walnuts into the station-front bird bath. The selected item decides
 * what happens: WalnutCracked gives a hand cursor and places the walnuts, an empty hand gives a
 * magnifier and a remark, and any other item gets no response. Placing the walnuts fades the
 * crumbs sprite in and sets the placed and animation-queued flags. The embed closes when the fade
 * completes.
 */
using UnityEngine;
using Holoville.HOTween;

public class TrainStationFrontBirdBathCrumbsController : MonoBehaviour {

	void Start ()
	{
	
	}
	
	void Update ()
	{
	
	}	
	
	private void OnMouseEnter()
	{
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WalnutCracked) {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        } else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
        }
	}
	
	private void OnMouseExit()
	{
        // Both branches reset the cursor to Default; with any other item selected the cursor is
        // left as it is.
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WalnutCracked) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        } else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
	}
	
	private void OnMouseUpAsButton()
	{
        if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.WalnutCracked) {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			
            // Tweening the tk2dSprite color to white over 1.0 s fades the crumbs in, and
            // OnComplete closes the embed only after the fade ends.
            HOTween.To(gameObject.GetComponent<tk2dSprite>(), 1.0f, new TweenParms().Prop("color",Color.white).OnComplete(WalnutsPlacedAnimationCompleted));
			
            GameManager.Instance.State.IsTrainStationFrontBirdBathCrackedWalnutsPlaced = true;
            // The queued flag tells TrainStationFrontSceneController to play the bird's fly-down
            // once on its next Navigate.
            GameManager.Instance.State.IsTrainStationFrontBirdAnimationQueued = true;
            GameManager.Instance.HUD.SoundEffects.Play("TrainStationFrontBirdBath_PlaceWalnuts");
            GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.WalnutCracked);
        }
        else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None) {
            GameManager.Instance.HUD.QueueDialog("Breakfast in bath...lucky bird.");
        }
	}
	
	private void WalnutsPlacedAnimationCompleted()
	{
        gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
	}
}
