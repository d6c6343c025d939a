/*
 * Lets the player read a statue engraving: a magnifier cursor appears on hover, and a click adds a
 * journal entry the first time and shows a dialog line every time.
 */
using UnityEngine;

public class CourtyardStatueEngravingController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
    }


    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }

    private void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        // The read flag is checked before it is set, so the journal entry is added only once.
        if (!GameManager.Instance.State.IsCourtyardStatueEngravingRead)
        {
            transform.parent.GetComponent<HOScene>().AddContentToJournal();
        }

        GameManager.Instance.State.IsCourtyardStatueEngravingRead = true;
        GameManager.Instance.HUD.QueueDialog("What does this mean?");
    }
}
