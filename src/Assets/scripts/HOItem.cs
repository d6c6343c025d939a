using UnityEngine;

/// <summary>
/// Data-only component. Start and Update do nothing.
/// </summary>
public class HOItem : MonoBehaviour {
    public bool IsFound = false;
    public GameObject PlacedImage;
    public GameObject CollectImage;

    void Start () {
	
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
