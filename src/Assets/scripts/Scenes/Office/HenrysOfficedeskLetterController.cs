/*
 * Handles the small desk letter: it hides itself at start if the letter was taken, and a click
 * marks it taken, resets the cursor, activates the Letter object it references and hides itself.
 */
using Holoville.HOTween;
using UnityEngine;
using Holoville.HOTween.Core;

public class HenrysOfficedeskLetterController : MonoBehaviour
{
    public GameObject Letter;

    // Use this for initialization
    private void Start()
    {
        if (GameManager.Instance.State.IsHenrysOfficeDeskLetterTaken)
            this.gameObject.SetActive(false);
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

        // Letter must be assigned, or this line throws after the taken flag is already set.
        Letter.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
