/*
 * Handles clicks on the medicine cabinet. A click with an inventory item selected hands the item
 * back with a refusal line. Otherwise, until the cabinet introduction is complete and while no
 * transition is running, the first click goes to PreFlashbackScene and later clicks play the
 * cabinet sound and go to PostFlashbackScene. Cursor changes also stop once the introduction is
 * complete.
 */
using UnityEngine;

public class MedicineCabinetNavigationController : MonoBehaviour {
	public GameObject PreFlashbackScene;
	public NavigationContext.NavigationTransition PreTransitionType;
	
	public GameObject PostFlashbackScene;
	public NavigationContext.NavigationTransition PostTransitionType;
	
	private TransitionCameraController TransitionCamera;

	// Use this for initialization
	void Start () {
		TransitionCamera = transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI && !GameManager.Instance.State.IsIntroductionMedicineCabinetComplete) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
		}
	}
	
	private void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI && !GameManager.Instance.State.IsIntroductionMedicineCabinetComplete) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	private void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			if (GameManager.Instance.HUD.SelectedItem != HUDController.InventoryItem.None) {
				
				GameManager.Instance.HUD.ReturnSelectedItem();
				GameManager.Instance.HUD.QueueDialog("I don't think I can use this on that.");
			} else if (!GameManager.Instance.State.IsIntroductionMedicineCabinetComplete && !TransitionCamera.IsTransitioning) {
				NavigationContext navParms = new NavigationContext();
				// The flag is set before navigating, so only the first qualifying click ever
				// reaches the pre-flashback scene.
				if (!GameManager.Instance.State.IsIntroductionMirroFlashbackComplete) {
					navParms.DestinationScene = PreFlashbackScene.GetComponent<HOScene>();
					navParms.TransitionType = PreTransitionType;
					GameManager.Instance.State.IsIntroductionMirroFlashbackComplete = true;
				} else {
					GameManager.Instance.HUD.SoundEffects.Play("Bathroom_OpenCabinet");
					navParms.DestinationScene = PostFlashbackScene.GetComponent<HOScene>();
					navParms.TransitionType = PostTransitionType;
					// Only the post-flashback path sets Origin, and it takes it from the current
					// pointer position.
					navParms.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
				}
				GameManager.Instance.BeginNavigation(navParms);
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			}
		}
	}
}
