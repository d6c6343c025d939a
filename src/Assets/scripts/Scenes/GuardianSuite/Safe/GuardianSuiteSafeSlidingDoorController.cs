/*
 * Drives the cabinet door in front of the safe. Clicking with the cabinet key selected plays the
 * key animation, spends the key and marks it used. A later click with nothing selected slides the
 * door 809 units right, disables its collider and activates the safe puzzle. Start puts the door
 * straight into that open position when the saved state says it is already open.
 */
using System.Collections;
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Guardian suite safe sliding door controller.
/// </summary>
public class GuardianSuiteSafeSlidingDoorController : MonoBehaviour
{
    #region Public Fields
    public tk2dSpriteAnimator Key;
    #endregion
    #region MonoBehaviour Functions
    // Use this for initialization
    void Start()
    {
        // Repeats the end state of the opening tween at once: the same 809 offset, with the
        // collider off so the door can't be clicked again.
        if (GameManager.Instance.State.IsGuardianSuiteSafeCabinetDoorOpened)
        {
            this.gameObject.collider.enabled = false;
            this.gameObject.transform.position += new Vector3(809, 0, 0);
        }
    }
    
    // Update is called once per frame
    void Update()
    {
    }
    #endregion
    #region MouseOver Events
    /// <summary>
    /// Raises the mouse enter event.
    /// </summary>
    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }
    
    /// <summary>
    /// Raises the mouse exit event.
    /// </summary>
    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
    #endregion

    #region coroutines
    /// <summary>
    /// Blocks HUD input for the whole sequence, about 1.1 s (0.4 + 0.3 + 0.4); the used flag and
    /// inventory removal come before any wait, so the key is spent even if the sequence is cut
    /// short.
    /// </summary>
    private IEnumerator UnlockCabinet()
    {
        GameManager.Instance.HUD.BlockInput();
        GameManager.Instance.State.IsGuardianSuiteSafeCabinetKeyUsed = true;
        GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.CabinetKey);
        Key.Play();
        yield return new WaitForSeconds(0.4f);
        GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSafe_InsertKey");
        yield return new WaitForSeconds(0.3f);
        GameManager.Instance.HUD.SoundEffects.Play("GuardianSuiteSafe_TurnKey");
        yield return new WaitForSeconds(0.4f);
        Key.gameObject.SetActive(false);
        GameManager.Instance.HUD.AllowInput();
    }
    #endregion

    #region MouseDown Events
    private void OnMouseUpAsButton()
    {
        switch (GameManager.Instance.HUD.SelectedItem)
        {
            case HUDController.InventoryItem.CabinetKey:
                StartCoroutine(UnlockCabinet());
                break;
            case HUDController.InventoryItem.None:
                // Using the key only unlocks; opening needs this second click with empty hands,
                // after UnlockCabinet has set the flag.
                if (GameManager.Instance.State.IsGuardianSuiteSafeCabinetKeyUsed)
                {
                    GameManager.Instance.State.IsGuardianSuiteSafeCabinetDoorOpened = true;
                    
                    this.gameObject.collider.enabled = false;
					
					GameManager.Instance.HUD.SoundEffects.Play("KitchenCartDrawer_OpenDrawer");
                    
                    // Relative move, with the third argument true, adds 809 to x over one second,
                    // matching the offset Start applies on later loads.
                    HOTween.To(this.gameObject.transform, 1f, new TweenParms().Prop("position", new Vector3(809, 0, 0), true));
                    
                    GameManager.Instance.HUD.ActivatePuzzle();
                }
                else
                {
                    GameManager.Instance.HUD.QueueDialog("It's locked!");
                }
                break;
            // Any other held item goes back to the inventory unused.
            default:
                GameManager.Instance.HUD.ReturnSelectedItem();
                break;
        }

        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
    #endregion
}
