/*
 * Drives one joint of the left desk puzzle. Each joint finds the puzzle controller on a sibling
 * named Background and passes hover and click to it. JointClicked's return value decides whether
 * the joint is set: a set joint is drawn white, and an unset one turns clear when the pointer
 * leaves. The puzzle starts when a joint is clicked with the Bracelet selected, and that same
 * click counts as the first joint click.
 */
using Holoville.HOTween;
using UnityEngine;
using Holoville.HOTween.Core;

public class HenrysOfficeDeskPuzzleLeftJointController : MonoBehaviour
{
    public int JointID;

    private HenrysOfficeDeskPuzzleLeftSceneController SceneController;
    private tk2dSprite sprite;
    private bool isSet = false;

    // Use this for initialization
    private void Start()
    {
        // Background must be a sibling under the same parent and carry the puzzle controller, or
        // every hover and click here throws.
        SceneController = this.gameObject.transform.parent.FindChild("Background").GetComponent<HenrysOfficeDeskPuzzleLeftSceneController>();
        sprite = this.gameObject.GetComponent<tk2dSprite>();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public bool IsSet
    {
        get { return this.isSet; }
        set { this.isSet = value; }
    }

    private void OnMouseEnter()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            // Hover also reacts while the Bracelet is held, so the player gets hover feedback
            // before the puzzle has started.
            if (GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftActive
                || GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Bracelet)
            {
                SceneController.JointMouseOver(this.gameObject);
            }
        }
    }

    private void OnMouseExit()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            if (GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftActive
                || GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Bracelet)
            {
                // Restores the resting look after hover: white when set, fully clear when not,
                // replacing whatever color the hover left.
                if (!this.isSet)
                {
                    sprite.color = Color.clear;
                }
                else
                {
                    sprite.color = Color.white;
                }
            }
        }
    }

    private void OnMouseUpAsButton()
    {
        if (!GameManager.Instance.HUD.IsInputOverGUI)
        {
            if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.None)
            {
                if (GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftActive)
                {
                    // A false result leaves the color as hover left it; OnMouseExit clears it when
                    // the pointer leaves.
                    isSet = SceneController.JointClicked(this.gameObject);

                    if (isSet)
                    {
                        sprite.color = Color.white;
                    }
                }
            }
            else if (GameManager.Instance.HUD.SelectedItem == HUDController.InventoryItem.Bracelet)
            {
                // Starting the puzzle consumes the bracelet, shows and resets the UnusedBracelet
                // sibling, and then treats this click as a normal joint click.
                GameManager.Instance.State.IsHenrysOfficeDeskPuzzleLeftActive = true;
                GameManager.Instance.HUD.IsSkipFillPaused = false;

                GameObject bracelet = this.gameObject.transform.parent.FindChild("UnusedBracelet").gameObject;
                bracelet.SetActive(true);
                bracelet.GetComponent<HenrysOfficeDeskPuzzleLeftUnusedBraceletController>().Reset();
                

                GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Bracelet);

                isSet = SceneController.JointClicked(this.gameObject);

                if (isSet)
                {
                    sprite.color = Color.white;
                }
            }
        }
    }
}
