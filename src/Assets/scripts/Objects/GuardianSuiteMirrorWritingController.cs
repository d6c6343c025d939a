using UnityEngine;

public class GuardianSuiteMirrorWritingController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Handle cursor when enter object
    /// </summary>
    private void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
    }

    /// <summary>
    /// Handle cursor when exit object
    /// </summary>
    private void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    /// <summary>
    /// Handle clicking on the object
    /// </summary>
    private void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        // The journal entry is added only on the first click. The flag is set first, so later
        // clicks skip it.
        if (!GameManager.Instance.State.IsGuardianSuiteMirrorClueViewed)
        {
            GameManager.Instance.State.IsGuardianSuiteMirrorClueViewed = true;
            GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().AddContentToJournal();
        }

        // The hint changes once the dark wainscoting piece has been placed.
        if (!GameManager.Instance.State.IsHiddenCompartmentWainscotingPiecePlaced)
        {
            GameManager.Instance.HUD.QueueDialog("Interesting... this must be trying to tell me something.");
        }
        else
        {
            GameManager.Instance.HUD.QueueDialog("It looks like this is circling something on the wall over there.");
        }
    }
}
