/*
 * Makes a clickable object show the magnifier cursor while hovered and, on click, queue its
 * configured text on the title screen dialog controller. Each handler does nothing while the
 * component is disabled.
 */
#region Using Directives

using UnityEngine;


#endregion

public class ExtrasRoomShowDialog : MonoBehaviour
{
    #region Field Declarations

    /// <summary>
    /// Text handed to QueueDialog on click; empty unless set in the inspector.
    /// </summary>
    [SerializeField]
    private string dialog = string.Empty;

    #endregion

    #region Methods

    private void OnMouseEnter()
    {
        if(enabled)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
        }
    }

    /// <summary>
    /// Re-applies the magnifier on every frame the pointer stays over the object.
    /// </summary>
    private void OnMouseOver()
    {
        if(enabled)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
        }
    }

    private void OnMouseExit()
    {
        if(enabled)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    private void OnMouseUpAsButton()
    {
        if(enabled)
        {
            // Needs an active object named TitleScreenCamera carrying a
            // TitleScreenDialogController.
            GameObject.Find("TitleScreenCamera").GetComponent<TitleScreenDialogController>().QueueDialog(dialog);
        }
    }

    #endregion
}
