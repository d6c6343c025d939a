using UnityEngine;

/// <summary>
/// Summary description for UndergroundRoomBackAhmedController
/// </summary>
public class UndergroundRoomBackAhmedController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseUpAsButton()
    {
        // Only records the talk. The scene controllers read this flag to change the room layouts.
        GameManager.Instance.State.IsUndergroundRoomBackAhmedSpokenTo = true;

    }
}
