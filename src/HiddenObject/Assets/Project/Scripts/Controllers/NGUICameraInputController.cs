/*
 * Each frame, casts a ray from the GUI camera through the mouse position against layer mask 1024
 * and records in HUD.IsInputOverGUI whether it hit anything.
 */
using UnityEngine;
using Holoville.HOTween;

public class NGUICameraInputController : MonoBehaviour
{
    public Camera GUICamera;

    private void Start()
    {
        GUICamera = gameObject.camera;
    }

    private void Update()
    {
        if (GUICamera != null)
        {
            Ray r = GUICamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit RayHit;

            if (Physics.Raycast(r.origin, r.direction, out RayHit, Mathf.Infinity, 1024))
            {
                GameManager.Instance.HUD.IsInputOverGUI = true;
            }
            else
            {
                GameManager.Instance.HUD.IsInputOverGUI = false;
            }
        }
    }
}
