/*
 * Moves the Background child to a fixed offset on start; Close asks the HUD to toggle the map.
 */
using UnityEngine;

public class MapPanelController : MonoBehaviour
{
    private void Start()
    {
        transform.FindChild("Background").localPosition = new Vector3(-4.0f, 35.0f, 0.0f);
    }

    private void Update()
    {
    }

    private void Close()
    {
        GameManager.Instance.HUD.ToggleMap();
    }
}
