/*
 * Drives the tied-up characters in the tent. Hovering shows a speech cursor until
 * TalkedToHenryInTent is set and a magnifier after that. The first click sets the flag and
 * navigates to talkCutscene. Later clicks go to saveCutscene once ReadyToEndChapter3 is set, or
 * else give a hint depending on PyramidPuzzleMirrorTaken. Update applies the flag each frame by
 * hiding thomasObject and enabling thomasCollider.
 */
using UnityEngine;

public class TentInteriorTalkToHenry : MonoBehaviour {

    [SerializeField]
    private HOScene talkCutscene;
    [SerializeField]
    private HOScene saveCutscene;
    [SerializeField]
    private BoxCollider thomasCollider;
    [SerializeField]
    private GameObject thomasObject;

	// Update is called once per frame
	void Update () {
        // Runs every frame while the flag is set, so the swap also applies when the flag was
        // already set on entering the scene.
        if (GameManager.Instance.State.TalkedToHenryInTent)
        {
            thomasObject.SetActive(false);
            thomasCollider.enabled = true;
        }
	}

    void OnMouseEnter()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            if (!GameManager.Instance.State.TalkedToHenryInTent)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
            }
            else
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
            }
        }
    }

    /// <summary>
    /// Repeats the OnMouseEnter choice every frame, so the cursor switches from speech to magnifier
    /// while the pointer stays put after the flag changes.
    /// </summary>
    void OnMouseOver()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            if (!GameManager.Instance.State.TalkedToHenryInTent)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
            }
            else
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
            }
        }
    }

    void OnMouseExit()
    {
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void OnMouseUpAsButton()
    {
        // Clicks made with an item selected or over GUI are ignored entirely.
        if (enabled && !GameManager.Instance.HUD.IsInputOverGUI && GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
        {
            if (!GameManager.Instance.State.TalkedToHenryInTent)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                // The flag is set before navigating, so coming back to the scene leads straight to
                // the later branches.
                GameManager.Instance.State.TalkedToHenryInTent = true;
                NavigationContext ctx = new NavigationContext();
                ctx.DestinationScene = talkCutscene;
                // Both cutscenes open with no transition and a zero origin.
                ctx.Origin = Vector3.zero;
                ctx.TransitionType = NavigationContext.NavigationTransition.None;
                GameManager.Instance.BeginNavigation(ctx);
            }
            else if (GameManager.Instance.State.ReadyToEndChapter3)
            {
                GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
                NavigationContext ctx = new NavigationContext();
                ctx.DestinationScene = saveCutscene;
                ctx.Origin = Vector3.zero;
                ctx.TransitionType = NavigationContext.NavigationTransition.None;
                GameManager.Instance.BeginNavigation(ctx);
            }
            else
            {
                // The hint points to whichever step is still missing: the cave wall before
                // PyramidPuzzleMirrorTaken, the pictograph after it.
                if (!GameManager.Instance.State.PyramidPuzzleMirrorTaken)
                {
                    GameManager.Instance.HUD.QueueDialog("I should discover what's so important about that cave wall before untying them.");
                }
                else
                {
                    GameManager.Instance.HUD.QueueDialog("I need to find that pictograph that Dad mentioned before untying them.");
                }
            }
        }
    }
}
