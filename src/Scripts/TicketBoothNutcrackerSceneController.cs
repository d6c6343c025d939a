/*
 * Holds the nutcracker's arm, mouth and walnut state. Raising the arm opens the mouth so a whole
 * walnut can be placed, and lowering the arm with a walnut in cracks it. The walnut flags in
 * GameManager.Instance.State move from placed, to cracked and placed, to cracked and taken.
 * Navigate rebuilds the scene from those flags, and the mouth and cracked walnut are moved to
 * fixed local positions for each arm pose.
 */
using UnityEngine;

public class TicketBoothNutcrackerSceneController : MonoBehaviour {

    public GameObject ArmUp;
    public GameObject ArmDown;
    public GameObject WalnutWhole;
    public GameObject WalnutCracked;
    public GameObject Mouth;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// A whole walnut can only have gone in with the mouth open, so the arm is raised again. A
    /// cracked one was left with the arm down, so LowerArm is called; with only the cracked flag
    /// set, it just repositions the walnut and mouth without cracking again. Otherwise the arm-up
    /// object is simply hidden.
    /// </summary>
    void Navigate()
    {
        if(!GameManager.Instance.State.IsTicketBoothNutcrackerWalnutCrackedTaken )
        {
            if(GameManager.Instance.State.IsTicketBoothNutcrackerWalnutPlaced)
            {
                WalnutWhole.SetActive(true);
                this.RaiseArm();
            }
            else if(GameManager.Instance.State.IsTicketBoothNutcrackerWalnutCrackedPlaced)
            {
                WalnutCracked.SetActive(true);
                this.LowerArm();
            }
            else
            {
                ArmUp.SetActive(false);
            }
        }
        else
        {
            ArmUp.SetActive(false);
        }
    }

    void ItemAdded(HUDController.InventoryItem item)
    {
        GameObject embedScene = gameObject.transform.parent.gameObject;
        HOScene parent = embedScene.GetComponent<HOScene>();
        if (parent.TypeOfScene == HOScene.SceneType.Embed && item == parent.AllItemsFoundReward)
        {
            embedScene.transform.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    void HiddenObjectsFound()   
    {
        
    }

    public void PlaceWalnut()
    {
        // Guards against placing the walnut while the arm is down, even if a caller skips its own
        // check.
        if(IsMouthOpen)
        {
            GameManager.Instance.State.IsTicketBoothNutcrackerWalnutPlaced = true;
            this.WalnutWhole.SetActive(true);
        }
    }

    /// <summary>
    /// Swaps the whole walnut for the cracked one at the lowered-arm position and moves the flags
    /// from placed to cracked-placed. A later LowerArm or Navigate then takes the cracked branch
    /// and never cracks twice.
    /// </summary>
    public void CrackWalnut()
    {
        WalnutCracked.transform.localPosition = new Vector3(5f, 36f, 0.15f);
        this.WalnutWhole.SetActive(false);
        this.WalnutCracked.SetActive(true);
        GameManager.Instance.HUD.SoundEffects.Play("TicketBoothNutcracker_CrackNut");
        GameManager.Instance.State.IsTicketBoothNutcrackerWalnutPlaced = false;
        GameManager.Instance.State.IsTicketBoothNutcrackerWalnutCrackedPlaced = true;
    }

    /// <summary>
    /// The mouth counts as open exactly when the arm-up object is active, so only RaiseArm and
    /// LowerArm change it.
    /// </summary>
    public bool IsMouthOpen{ get { return this.ArmUp.activeSelf; } }

    public void RaiseArm()
    {
        this.ArmDown.SetActive(false);
        this.ArmUp.SetActive(true);
        GameManager.Instance.HUD.SoundEffects.Play("TicketBoothNutcracker_Arm");

        Mouth.transform.localPosition = new Vector3(5.5f, -87.5f, 0.1f);

        // A cracked walnut in the mouth moves up with the arm, to y 1 instead of the lowered y 36.
        if(GameManager.Instance.State.IsTicketBoothNutcrackerWalnutCrackedPlaced)
        {
            WalnutCracked.transform.localPosition = new Vector3(5f, 1f, 0.15f);
        }
    }

    public void LowerArm()
    {
        this.ArmDown.SetActive(true);
        this.ArmUp.SetActive(false);
        GameManager.Instance.HUD.SoundEffects.Play("TicketBoothNutcracker_Arm");

        // A whole walnut is cracked on the way down, and the mouth then uses the same -52.5
        // position as with a cracked nut. An empty mouth closes further, to -27.5.
        if(GameManager.Instance.State.IsTicketBoothNutcrackerWalnutPlaced)
        {
            this.CrackWalnut();
            Mouth.transform.localPosition = new Vector3(5.5f, -52.5f, 0.1f);
        }
        else if(GameManager.Instance.State.IsTicketBoothNutcrackerWalnutCrackedPlaced)
        {
            WalnutCracked.transform.localPosition = new Vector3(5f, 36f, 0.15f);
            Mouth.transform.localPosition = new Vector3(5.5f, -52.5f, 0.1f);
        }
        else
        {
            Mouth.transform.localPosition = new Vector3(5.5f, -27.5f, 0.1f);
        }
    }
}
