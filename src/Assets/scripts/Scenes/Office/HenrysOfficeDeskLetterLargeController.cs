/*
 * Handles the large desk letter: hover shows the hand cursor, and a click records the letter as
 * taken, resets the cursor, adds this object to the journal and hides it.
 */
using Holoville.HOTween;
using UnityEngine;
using Holoville.HOTween.Core;

public class HenrysOfficeDeskLetterLargeController : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }

    public void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    public void OnMouseUpAsButton()
    {
        GameManager.Instance.State.IsHenrysOfficeDeskLetterTaken = true;
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        // The parent must carry an HOScene component, and the object is handed to the journal
        // before it is deactivated.
        this.gameObject.transform.parent.gameObject.GetComponent<HOScene>().AddContentToJournal(this.gameObject);
        this.gameObject.SetActive(false);

    }
}
