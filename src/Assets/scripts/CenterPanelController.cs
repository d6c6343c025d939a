/*
 * Raises and lowers a center panel that shows either a finder list or a two-page inventory. Start
 * builds two replayable tween sequences, and Raise and Lower play them forward or backward.
 * isRaised stops a repeat in the same direction, and the finder fade plays only while the finder
 * is active. OnHover drives this unless a lock is set. Paging slides the inventory buttons 624
 * units and dims the arrow for the page shown.
 */
using UnityEngine;
using Holoville.HOTween;

public class CenterPanelController : MonoBehaviour {
	public GameObject FinderPanel;
	public GameObject InventoryPanel;
	public GameObject InventoryItemButtons;
	public UILabel[] FinderLabel = new UILabel[12];
	public UIButton[] InventoryItemSlot = new UIButton[16];
	public GameObject[] Lines = new GameObject[12];

	private Sequence RaiseAnimationSequence;
	private Sequence DisplayFinderSequence;

	private CenterPanelType activePanelType;
    private bool isRaised;
    private bool isLocked;
	/// <summary>
	/// True on the first inventory page. The paging methods apply the 624-unit shift only when this
	/// flips, so the buttons alternate between two positions.
	/// </summary>
	private bool isLeft = true;

	public enum CenterPanelType {
		Finder,
		Inventory,
	}

	public void SetActivePanel(CenterPanelType panelType) {
		// Lowering before activePanelType changes lets Lower also reverse the finder fade of the
		// panel being left.
		Lower();
		activePanelType = panelType;

		if(panelType == CenterPanelType.Finder) {
			// With its collider off this object gets no pointer events, so OnHover no longer
			// raises the finder.
			collider.enabled = false;
			FinderPanel.SetActive(true);
			InventoryPanel.SetActive(false);
		}
		else {
			collider.enabled = true;
			InventoryPanel.SetActive(true);
			FinderPanel.SetActive(false);
		}
	}

	public void PageRight() {
		if (isLeft) {
			// The final true makes the target relative: 624 units left of the current position,
			// over 0.5 seconds.
			HOTween.To(InventoryItemButtons.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(-624.0f, 0, 0), true));
			isLeft = false;
		}
		UpdatePageArrowColor();
	}

	public void PageRightInstant() {
		if (isLeft) {
			InventoryItemButtons.transform.localPosition += new Vector3(-624.0f, 0, 0);
			isLeft = false;
		}

		UpdatePageArrowColor();
	}

	public void PageLeft() {
		if (!isLeft) {
			HOTween.To(InventoryItemButtons.transform, 0.5f, new TweenParms().Prop("localPosition", new Vector3(624.0f, 0, 0), true));
			isLeft = true;
		}
		UpdatePageArrowColor();

	}

	public void PageLeftInstant() {
		if (!isLeft) {
			InventoryItemButtons.transform.localPosition += new Vector3(624.0f, 0, 0);
			isLeft = true;
		}
		
		UpdatePageArrowColor();
	}

	private void UpdatePageArrowColor() {
		// The arrow toward the page already shown is half transparent; on the first page that is
		// the left arrow.
		Color colorTransparent = new Color(1,1,1, 0.5f);

		InventoryPanel.transform.FindChild("PageLeftButton").GetChild(0).GetComponent<UISprite>().color = isLeft ? colorTransparent : Color.white; 			
		InventoryPanel.transform.FindChild("PageRightButton").GetChild(0).GetComponent<UISprite>().color = isLeft ? Color.white : colorTransparent; 			
	}

	private void AlignInventoryImages()
	{
		for (int i = 0; i < InventoryItemSlot.Length; ++i) 
			InventoryItemSlot[i].transform.GetChild(0).localPosition = Vector3.zero;
	}

	public void Raise() {
		if (!isRaised) {
			isRaised = true;
			AlignInventoryImages();
			RaiseAnimationSequence.PlayForward();

			// The finder sequence waits 0.25 seconds first, so its labels fade in as the
			// 0.25-second rise ends.
			if (activePanelType == CenterPanelType.Finder)
				DisplayFinderSequence.PlayForward();
		}
	}

	public void Raise(bool lockPanel) {
		isLocked = lockPanel;
		Raise();
	}

	public void Lower() {
		if (isRaised) {
            isRaised = false;
			RaiseAnimationSequence.PlayBackwards();

			if (activePanelType == CenterPanelType.Finder) 
				DisplayFinderSequence.PlayBackwards();
		}
	}

	public void Lower(bool lockPanel) {
		isLocked = lockPanel;
		Lower();
	}

    private void OnHover(bool isOver) {
        
        if (!isLocked)
        {
            if (isOver)
            {
                Raise();
            }
            else if (UICamera.hoveredObject == null || UICamera.hoveredObject.name == "UI Root (2D)")
            {
                // The pointer has left and rests on nothing or on UI Root (2D). Over any other
                // widget the panel stays up.
                Lower();
            }
        }
    }

	// Use this for initialization
	void Start () {
		SequenceParms raiseSeqParms = new SequenceParms();
		// AutoKill off keeps the finished sequence alive, so it can be played forward and backward
		// again.
		raiseSeqParms.AutoKill(false);

		RaiseAnimationSequence = new Sequence(raiseSeqParms);
		RaiseAnimationSequence.Append (HOTween.To(this.gameObject.transform, 0.25f, new TweenParms().Prop("localPosition", new Vector3(0, 0, 1))));

		SequenceParms displayFinderParms = new SequenceParms();
		displayFinderParms.AutoKill(false);

		DisplayFinderSequence = new Sequence(displayFinderParms);
		DisplayFinderSequence.AppendInterval(0.25f);
		DisplayFinderSequence.Append (HOTween.To(FinderPanel.transform.FindChild("FinderItemPanel").GetComponent<UIPanel>(), 0.25f, new TweenParms().Prop("alpha", 1.0f)));

		UpdatePageArrowColor();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void PopulateFinder(GameObject[] hiddenObjects) {
		if (hiddenObjects != null) {
			HOGroup scratchGroup;
			// Reads the first 12 entries, so hiddenObjects, FinderLabel and Lines must each hold
			// at least 12, and each entry needs an HOGroup.
			for (int i = 0; i < 12; ++i)
			{
				
				scratchGroup = hiddenObjects[i].GetComponent<HOGroup>();
				
				HOItem[] items = hiddenObjects[i].transform.GetComponentsInChildren<HOItem>();
				
				// Several items show how many remain; for example, 3 items with 1 found appends
				// (2) to the FinderText.
				if (items.Length > 1)
				{
					int count = 0;
					for (int j = 0; j < items.Length; ++j)
					{
						if (!items[j].IsFound)
						{
							count++;
						}
					}
					FinderLabel[i].text = scratchGroup.FinderText + " (" + count + ")"; 
				} 
				else
				{
					FinderLabel[i].text = scratchGroup.FinderText; 
				}

				Lines[i].GetComponent<UISprite>().width = Mathf.RoundToInt(FinderLabel[i].localSize.x);

				// Get Collected State for existing SaveGame
				if (scratchGroup.IsCollected)
				{
					FinderLabel[i].color = Color.gray;
					Lines[i].GetComponent<UISprite>().color = Color.gray;
					Lines[i].SetActive(true);
				} else
				{
					FinderLabel[i].color = new Color(62.0f/255.0f, 34.0f/255.0f, 20.0f/255.0f, 1.0f);
					Lines[i].GetComponent<UISprite>().color = Color.clear;
					Lines[i].SetActive(false);
				}
				
				// Setting HOGroups FinderIndex Property
				hiddenObjects[i].GetComponent<HOGroup>().FinderIndex = i;
				
			}

		}
	}
}
