/*
 * Runs the glue-melting step in the fireplace close-up. Start hides the parent group unless the
 * pan has been placed in the fire. MeltGlue cross-fades four glue sprites and plays sounds. When
 * the sequence ends, MeltGlueComplete replaces the pan-in-fire flag with glue-melted, shows the
 * melted-glue inventory dialog and hides the group.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Core;

public class EllysApartmentFireplacePanAndGlueController : MonoBehaviour 
{
    public GameObject Glue1;
    public GameObject Glue2;
    public GameObject Glue3;
    public GameObject Glue4;
    public GameObject Embers;

	// Use this for initialization
	void Start () 
    {
        // Hides the parent object, and this object with it.
        if (GameManager.Instance.State.IsEllysApartmentFireplaceGluePanPlacedInFire == false)
            transform.parent.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}


    /// <summary>
    /// Handle the mouse enter events for cursor management.
    /// </summary>
    void OnMouseEnter()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    void OnMouseExit()
    {
        if (GameManager.Instance.HUD.IsInputOverGUI == false)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    public void MeltGlue()
    {
        GameManager.Instance.HUD.SoundEffects.Play("EllysApartmentEndTable_GlueMelting");

        SequenceParms parms = new SequenceParms();
        // AutoKill lets HOTween dispose of the sequence once it finishes, because a new sequence
        // is built on every call.
        parms.AutoKill(true);
        parms.OnComplete(new TweenDelegate.TweenCallback(MeltGlueComplete));

        Sequence mySequence = new Sequence(parms);

        mySequence.AppendInterval(0.5f);
        // Each Append starts where the sequence currently ends, while each Insert uses the
        // absolute time 0.5 s. So Glue1 clears over 0.5 to 1.0 s, and Glue2, Glue3 and Glue4 all
        // fade to white over 0.5 to 1.0 s. Then Glue2 clears over 1.0 to 1.5 s and Glue3 over 1.5
        // to 2.0 s. MeltGlueComplete runs at 2.0 s, with only Glue4 still visible.
        mySequence.Append(HOTween.To(Glue1.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));
        mySequence.Insert(0.5f, HOTween.To(Glue2.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white)));
        mySequence.Append(HOTween.To(Glue2.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));
        mySequence.Insert(0.5f, HOTween.To(Glue3.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white)));
        mySequence.Append(HOTween.To(Glue3.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));
        mySequence.Insert(0.5f, HOTween.To(Glue4.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.white)));

        mySequence.Play();

        gameObject.audio.Play();
    }

    public void MeltGlueComplete()
    {
        Embers.SetActive(false);
        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        // With the placed flag cleared, the check in Start hides this group from then on.
        GameManager.Instance.State.IsEllysApartmentFireplaceGluePanPlacedInFire = false;
        GameManager.Instance.State.IsEllysApartmentGlueMelted = true;
        GameManager.Instance.HUD.ShowInventoryDialog(HUDController.InventoryItem.GlueMelted);
        transform.parent.gameObject.SetActive(false);
    }

    void OnMouseUpAsButton()
    { }
}
