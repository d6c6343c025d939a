/*
 * Makes the nutcracker's raised arm a button. Hovering shows the hand cursor, and a click resets
 * the cursor and tells the TicketBoothNutcrackerSceneController on the assigned object to lower
 * the arm, which cracks a walnut placed in the mouth.
 */
using UnityEngine;

public class TicketBoothNutcrackerArmUpController : MonoBehaviour {

    public GameObject TicketBoothNutcracker;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    
    void OnMouseEnter()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
    }
    
    void OnMouseExit()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
    }
    
    void OnMouseUpAsButton()
    {
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);

        this.TicketBoothNutcracker.GetComponent<TicketBoothNutcrackerSceneController>().LowerArm();
    }
}
