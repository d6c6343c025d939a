/*
 * Handles one visible copy of a weight in one slot. It remembers its starting sprite, sets the
 * hover cursors and, when clicked, hands its current sprite to the parent weight controller and
 * hides itself. All mouse handling requires both an active puzzle and an interactive parent
 * weight.
 */
using UnityEngine;

public class CourtyardPillarsWeightInstanceController : MonoBehaviour
{
    /// <summary>
    /// Null until Start runs, so RestoreSprite does nothing before then.
    /// </summary>
    int? spriteId = null;

    // Use this for initialization
    void Start()
    {
        spriteId = gameObject.GetComponent<tk2dSprite>().spriteId;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void RestoreSprite()
    {
        if (spriteId != null)
        {
            gameObject.GetComponent<tk2dSprite>().SetSprite(spriteId.Value);
        }
    }

    void OnMouseEnter()
    {
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleActive && transform.parent.gameObject.GetComponent<CourtyardPillarsWeightController>().IsInteractive)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    void OnMouseExit()
    {
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleActive && transform.parent.gameObject.GetComponent<CourtyardPillarsWeightController>().IsInteractive)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    void OnMouseDown()
    {
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleActive && transform.parent.gameObject.GetComponent<CourtyardPillarsWeightController>().IsInteractive)
        {
            transform.parent.gameObject.GetComponent<CourtyardPillarsWeightController>().HoldWeight(gameObject.GetComponent<tk2dSprite>().spriteId);
            // Hidden here on pick-up; SetWeight shows the object for the new slot when the weight
            // is placed.
            gameObject.SetActive(false);
        }
    }
}
