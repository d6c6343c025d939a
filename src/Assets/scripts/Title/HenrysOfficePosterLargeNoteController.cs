/*
 * Runs the large, readable poster note shown after the small note is clicked. Clicking it sets the
 * taken flag and passes this object to the parent HOScene's journal. Disabling the object then
 * closes the embed panel, but only once the note has been taken.
 */
using UnityEngine;
using Holoville.HOTween;

public class HenrysOfficePosterLargeNoteController : MonoBehaviour {
	/// <summary>
	/// If the object is disabled before the note is taken, the embed stays open.
	/// </summary>
	void OnDisable() {
		if (GameManager.Instance.State.IsHenrysOfficePosterNoteTaken) {
			gameObject.transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
		}
	}

	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
	}

	void OnMouseExit() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	}

	void OnMouseUpAsButton() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.State.IsHenrysOfficePosterNoteTaken = true;
			// The parent must carry an HOScene component; this object itself is what gets added to
			// the journal.
			gameObject.transform.parent.gameObject.GetComponent<HOScene>().AddContentToJournal(gameObject);
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
}
