/*
 * Switches the kitchen cabinet between its closed and open looks by toggling six assigned objects.
 * Opening hides both closed doors and the note and shows both open doors and the flashlight;
 * closing reverses this. The controllers on the door objects call these methods by looking the
 * component up on their parent.
 */
using UnityEngine;

public class KitchenCabinetController : MonoBehaviour
{
    public GameObject ClosedLeft;
    public GameObject ClosedRight;
    public GameObject OpenLeft;
    public GameObject OpenRight;
    public GameObject Note;
    public GameObject Flashlight;

    public KitchenCabinetController()
    {

    }

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    /// <summary>
    /// The open or closed state exists only in which objects are active; nothing is written to game
    /// state.
    /// </summary>
    public void OpenCabinet()
    {
        GameManager.Instance.HUD.SoundEffects.Play("EllysKitchen_OpenCabinet");
        ClosedLeft.SetActive(false);
        ClosedRight.SetActive(false);
        Note.SetActive(false);
        OpenLeft.SetActive(true);
        OpenRight.SetActive(true);
        Flashlight.SetActive(true);
    }

    public void CloseCabinet()
    {
        GameManager.Instance.HUD.SoundEffects.Play("EllysKitchen_OpenCabinet");
        OpenLeft.SetActive(false);
        OpenRight.SetActive(false);
        Flashlight.SetActive(false);
        ClosedLeft.SetActive(true);
        ClosedRight.SetActive(true);
        Note.SetActive(true);
    }
}
