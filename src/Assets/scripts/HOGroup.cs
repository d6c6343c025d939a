using UnityEngine;

public class HOGroup : MonoBehaviour {
    public bool IsCollectible = false;
    public bool IsInventory = false;
    public bool IsCollected = false;  
    public string FinderText = string.Empty;
    /// <summary>
    /// Defaults to -1 rather than a valid index such as 0.
    /// </summary>
    public int FinderIndex = -1;

    // Use this for initialization
    void Start () {
	
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
}
