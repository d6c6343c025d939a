using UnityEngine;

public class AtriumLowerDeckNavigationController : MonoBehaviour {

	public GameObject ClosedDoor;
	public GameObject OpenedDoor;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Hovering shows the open door and exit restores the closed one, so only one of the two is
	/// active at a time.
	/// </summary>
	void OnMouseEnter ()
	{
		OpenedDoor.SetActive(true);
		ClosedDoor.SetActive(false);
	}

	void OnMouseExit ()
	{
		ClosedDoor.SetActive(true);
		OpenedDoor.SetActive(false);
	}
}
