using UnityEngine;

public class SoftwareCursorController : MonoBehaviour
{
    // Sprite ids of the cursor's sprite collection
    public enum CursorType { Arrow, Grip, Hand, Magnify, Point, Speech,
        Up, UpRight, Right, DownRight, Down, DownLeft, Left, UpLeft };

    // Update is called once per frame
    void Update()
    {
        // Unity expects someone's mouse position to be from the same matrix
        // as the main camera (x is on the 0..Screen.width, y is on the 0..Screen.height). 
        // Since we changed that through aspect function, FindObject does not work
        // correctly anymore on iOS / Android if we give mouse position directly,
        // so we calculate screen position here according to input position
        // and screen relative to our virtual coordinate to set screenpoint

        if (Camera.main.GetComponent<AspectUtility>() != null)
        {
            // The world point goes in as a local position, so it lands correctly only while the
            // cursor's parent sits at the world origin unscaled and unrotated.
            Vector3 pt = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            pt.z = 0f;
            this.gameObject.transform.localPosition = pt;
        }
        else
        {
            // Without the aspect utility, position the cursor relative to the screen center.
            Debug.LogWarning("Using software cursor without factoring in camera aspect ratio. Possibly incorrect cursor position");
            Vector3 screenPos = Input.mousePosition;
            // Integer halves: on 1024x768 a mouse at (0, 0) gives (-512, -384, 0); an odd width of
            // 1025 still halves to 512.
            Vector3 pt = new Vector3(screenPos.x - Screen.width / 2, screenPos.y - Screen.height / 2, 0);
            this.gameObject.transform.localPosition = pt;
        }
    }

    // Sets the cursor sprite for the current context
    public void SetCursor(int spriteId)
    {
        // Needs a tk2dSprite on this object; the id indexes that sprite's collection.
        this.gameObject.GetComponent<tk2dSprite>().spriteId = spriteId;
    }

    public void SetCursor(CursorType cursorType)
    {
        // The enum's order is the sprite ids, Arrow 0 to UpLeft 13, so reordering it changes which
        // sprite shows.
        SetCursor((int)cursorType);
    }
}
