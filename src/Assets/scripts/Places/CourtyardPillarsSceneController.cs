/*
 * Runs a drag-and-drop weight puzzle in which five weights sit in twelve slots, six on each side,
 * and the player picks one up and drops it on the nearest free slot. Each slot holds either a
 * weight's GameObject or the shared nullSlot object, whose weight controller reports type None and
 * so marks the slot as empty. HoldWeight, reached from a clicked weight instance, clears the
 * weight's slot and makes the icon follow the mouse. OnMouseUp then calls PlaceWeight, which fills
 * a slot and tests the two accepted layouts. Start must build the slot list before Navigate seeds
 * the starting layout, and solved or active state is read from and written to GameManager flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class CourtyardPillarsSceneController : MonoBehaviour
{
    /// <summary>
    /// Shown until the puzzle becomes active or is completed; ActivatePuzzle and Navigate hide both
    /// platforms.
    /// </summary>
    public GameObject LeftPlatform;
    public GameObject RightPlatform;
    /// <summary>
    /// Sprite that follows the cursor while a weight is carried; HoldWeight shows it and OnMouseUp
    /// hides it.
    /// </summary>
    public GameObject HeldWeightIcon;

    /// <summary>
    /// Scene that FinishPuzzle navigates to after a solve.
    /// </summary>
    public GameObject Courtyard;
    /// <summary>
    /// Key, PillarsDown and PillarsUp are only touched in Navigate's completed branch: the key
    /// shows unless it was already taken, and the down pillars replace the up ones.
    /// </summary>
    public GameObject Key;
    public GameObject PillarsDown;
    public GameObject PillarsUp;

    public GameObject BackgroundMusic;
    public GameObject Glow;

    /// <summary>
    /// Hidden while a weight is carried and shown again once it is placed.
    /// </summary>
    public GameObject DownNav;

    /// <summary>
    /// Shared empty marker placed in every free slot. Its weight controller must report type None,
    /// because emptiness is always tested that way.
    /// </summary>
    private GameObject nullSlot;
    /// <summary>
    /// Set when a solve happens during this session, so that the next Navigate moves the weights to
    /// their solved offsets once.
    /// </summary>
    private bool isFirstNavigateAfterSolve = false;

    /// <summary>
    /// Type of the weight being carried. None means nothing is held, which stops Update from moving
    /// the icon and OnMouseUp from placing.
    /// </summary>
    public CourtyardPillarsWeightController.WeightType heldWeight = CourtyardPillarsWeightController.WeightType.None;

    /// <summary>
    /// One drop position. ID runs from 1 to 12 and is also the index the weight controller uses
    /// into its per-slot objects.
    /// </summary>
    private class Slot
    {
        public GameObject Weight;
        public int ID;
        public Vector2 Position = Vector2.zero;

        public Slot(int id, Vector2 position, GameObject weight)
        {
            ID = id;
            Position = position;
            Weight = weight;
        }
    }

    /// <summary>
    /// Slot centres in the same screen-centred space that ConvertMousePosition produces. Slots 1 to
    /// 6 lie left of centre and 7 to 12 lie right of it, all at the same height.
    /// </summary>
    private readonly Vector2 POSITION_SLOT1 = new Vector2(-406.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT2 = new Vector2(-376.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT3 = new Vector2(-348.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT4 = new Vector2(-319.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT5 = new Vector2(-290.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT6 = new Vector2(-260.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT7 = new Vector2(272.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT8 = new Vector2(301.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT9 = new Vector2(330.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT10 = new Vector2(360.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT11 = new Vector2(389.0f, 209.0f);
    private readonly Vector2 POSITION_SLOT12 = new Vector2(418.0f, 209.0f);

    /// <summary>
    /// Filled in Start with all twelve slots empty; any Slots.Single lookup made before Start finds
    /// nothing and throws.
    /// </summary>
    private List<Slot> Slots = new List<Slot>();
    /// <summary>
    /// Set in the inspector. Each WeightType must appear exactly once, because lookups use Single.
    /// </summary>
    public List<CourtyardPillarsWeightController> Weights = new List<CourtyardPillarsWeightController>();

    // Use this for initialization
    void Start()
    {
        nullSlot = transform.parent.FindChild("NullSlot").gameObject;

        // Every slot starts empty; Navigate and PlaceWeight later swap nullSlot for real weights,
        // and both assume this list already holds all twelve slots.
        Slots.Add(new Slot(1, POSITION_SLOT1, nullSlot));
        Slots.Add(new Slot(2, POSITION_SLOT2, nullSlot));
        Slots.Add(new Slot(3, POSITION_SLOT3, nullSlot));
        Slots.Add(new Slot(4, POSITION_SLOT4, nullSlot));
        Slots.Add(new Slot(5, POSITION_SLOT5, nullSlot));
        Slots.Add(new Slot(6, POSITION_SLOT6, nullSlot));
        Slots.Add(new Slot(7, POSITION_SLOT7, nullSlot));
        Slots.Add(new Slot(8, POSITION_SLOT8, nullSlot));
        Slots.Add(new Slot(9, POSITION_SLOT9, nullSlot));
        Slots.Add(new Slot(10, POSITION_SLOT10, nullSlot));
        Slots.Add(new Slot(11, POSITION_SLOT11, nullSlot));
        Slots.Add(new Slot(12, POSITION_SLOT12, nullSlot));

        // For an already solved puzzle, each weight is restored directly in its solved slot with
        // its collider off, so it can't be picked up again. The child names pair a weight with its
        // slot in the layout (Mercury in 6, Saturn in 1, and so on). Slots 1 to 6 get x 19.5 and
        // slots 7 to 12 get x -19.5, the same offsets Navigate applies after a fresh solve.
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleCompletedSolution1)
        {
            transform.parent.FindChild("Mercury").localPosition = new Vector3(19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Mercury").FindChild("WeightOne6").gameObject.SetActive(true);
            transform.parent.FindChild("Mercury").FindChild("WeightOne6").gameObject.collider.enabled = false;

            transform.parent.FindChild("Venus").localPosition = new Vector3(19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Venus").FindChild("WeightTwo5").gameObject.SetActive(true);
            transform.parent.FindChild("Venus").FindChild("WeightTwo5").gameObject.collider.enabled = false;

            transform.parent.FindChild("Mars").localPosition = new Vector3(-19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Mars").FindChild("WeightFour10").gameObject.SetActive(true);
            transform.parent.FindChild("Mars").FindChild("WeightFour10").gameObject.collider.enabled = false;

            transform.parent.FindChild("Jupiter").localPosition = new Vector3(-19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Jupiter").FindChild("WeightFive11").gameObject.SetActive(true);
            transform.parent.FindChild("Jupiter").FindChild("WeightFive11").gameObject.collider.enabled = false;

            transform.parent.FindChild("Saturn").localPosition = new Vector3(19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Saturn").FindChild("WeightSix1").gameObject.SetActive(true);
            transform.parent.FindChild("Saturn").FindChild("WeightSix1").gameObject.collider.enabled = false;
        }
        else if (GameManager.Instance.State.IsCourtyardPillarsPuzzleCompletedSolution2)
        {
            transform.parent.FindChild("Mercury").localPosition = new Vector3(-19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Mercury").FindChild("WeightOne7").gameObject.SetActive(true);
            transform.parent.FindChild("Mercury").FindChild("WeightOne7").gameObject.collider.enabled = false;

            transform.parent.FindChild("Venus").localPosition = new Vector3(-19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Venus").FindChild("WeightTwo8").gameObject.SetActive(true);
            transform.parent.FindChild("Venus").FindChild("WeightTwo8").gameObject.collider.enabled = false;

            transform.parent.FindChild("Mars").localPosition = new Vector3(19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Mars").FindChild("WeightFour3").gameObject.SetActive(true);
            transform.parent.FindChild("Mars").FindChild("WeightFour3").gameObject.collider.enabled = false;

            transform.parent.FindChild("Jupiter").localPosition = new Vector3(19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Jupiter").FindChild("WeightFive2").gameObject.SetActive(true);
            transform.parent.FindChild("Jupiter").FindChild("WeightFive2").gameObject.collider.enabled = false;

            transform.parent.FindChild("Saturn").localPosition = new Vector3(-19.5f, -50.5f, 0.0f);
            transform.parent.FindChild("Saturn").FindChild("WeightSix12").gameObject.SetActive(true);
            transform.parent.FindChild("Saturn").FindChild("WeightSix12").gameObject.collider.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (heldWeight != CourtyardPillarsWeightController.WeightType.None)
        {
            // Moves the icon only while a weight is carried; HoldWeight set it active.
            HeldWeightIcon.transform.localPosition = ConvertMousePosition();
        }
    }

    /// <summary>
    /// Turns the pixel mouse position into coordinates with the origin at the screen centre.
    /// Screen.width / 2 is integer division, so on a 1024 x 768 screen a mouse at (100, 600) gives
    /// (-412, 216, 0.1).
    /// </summary>
    private Vector3 ConvertMousePosition()
    {
        Vector3 mousePosition = Input.mousePosition;

        return new Vector3(mousePosition.x - Screen.width / 2, mousePosition.y - Screen.height / 2, 0.1f);
    }

    private void ActivatePuzzle()
    {
        // The active check keeps the HUD call from repeating on every placement. Activation then
        // waits until all five placed flags are set in state.
        if (!GameManager.Instance.State.IsCourtyardPillarsPuzzleActive)
        {
            if (GameManager.Instance.State.IsCourtyardPillarsJupiterPlaced && GameManager.Instance.State.IsCourtyardPillarsMarsPlaced &&
                GameManager.Instance.State.IsCourtyardPillarsMercuryPlaced && GameManager.Instance.State.IsCourtyardPillarsSaturnPlaced &&
                GameManager.Instance.State.IsCourtyardPillarsVenusPlaced)
            {
                GameManager.Instance.State.IsCourtyardPillarsPuzzleActive = true;
                GameManager.Instance.HUD.ActivatePuzzle();
                Debug.Log("Puzzle activated.");

                LeftPlatform.SetActive(false);
                RightPlatform.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Finds the one slot holding this weight type and compares its ID. Single throws if the weight
    /// is in no slot or in more than one, so the weight must not be held at the time of the call.
    /// </summary>
    private bool IsWeightInSlot(CourtyardPillarsWeightController.WeightType weight, int slot)
    {
        return Slots.Single(s => s.Weight.GetComponent<CourtyardPillarsWeightController>().TypeOfWeight == weight).ID == slot;
    }

    /// <summary>
    /// Marks the puzzle solved as layout 1 and then runs the normal completion path; passing true
    /// leaves PuzzlesCompleted unchanged. The layout checks inside still run and need every weight
    /// to be in a slot.
    /// </summary>
    public void SkipPuzzle()
    {
        GameManager.Instance.State.IsCourtyardPillarsPuzzleCompleted = true;
        GameManager.Instance.State.IsCourtyardPillarsPuzzleCompletedSolution1 = true;

        CheckPuzzleSolution(true);
    }

    IEnumerator FinishPuzzle()
    {
        // Input stays blocked during the 1.5 second pause and is allowed again only after
        // navigation has begun.
        GameManager.Instance.HUD.BlockInput();
        yield return new WaitForSeconds(1.5f);

        HOScene scene = Courtyard.GetComponent<HOScene>();
        NavigationContext nav = new NavigationContext();

        // Fill scenes use the default origin, while Embed scenes open from the current mouse
        // position.
        switch (scene.TypeOfScene)
        {
            case HOScene.SceneType.Fill:
                break;
            case HOScene.SceneType.Embed:
                nav.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
                break;
        }

        nav.DestinationScene = scene;
        nav.TransitionType = NavigationContext.NavigationTransition.FadeToBlack;

        GameManager.Instance.BeginNavigation(nav);
        GameManager.Instance.HUD.AllowInput();
    }

    private void CheckPuzzleSolution(bool bSkip)
    {
        // Check for solution 1
        if (IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Mercury, 6) && IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Venus, 5) &&
            IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Mars, 10) && IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Jupiter, 11) &&
            IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Saturn, 1))
        {
            GameManager.Instance.State.IsCourtyardPillarsPuzzleCompleted = true;
            GameManager.Instance.State.IsCourtyardPillarsPuzzleCompletedSolution1 = true;

            if (!bSkip)
            {
                GameManager.Instance.State.PuzzlesCompleted++;
            }
        }
        // Check for solution 2
        else if (IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Mercury, 7) && IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Venus, 8) &&
            IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Mars, 3) && IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Jupiter, 2) &&
            IsWeightInSlot(CourtyardPillarsWeightController.WeightType.Saturn, 12))
        {
            GameManager.Instance.State.IsCourtyardPillarsPuzzleCompleted = true;
            GameManager.Instance.State.IsCourtyardPillarsPuzzleCompletedSolution2 = true;

            if (!bSkip)
            {
                GameManager.Instance.State.PuzzlesCompleted++;
            }
        }

        // Tested from state rather than from the match above, so SkipPuzzle, which has already set
        // the flag, also reaches the finishing steps when neither layout matches.
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleCompleted)
        {
            GameManager.Instance.HUD.DeactivatePuzzle();
            GameManager.Instance.State.IsCourtyardPillarsPuzzleActive = false;
            GameManager.Instance.State.IsCourtyardPillarsAnimationQueued = true;
            // Makes the next Navigate move the weights to their solved offsets.
            isFirstNavigateAfterSolve = true;

            // The coroutine runs over later frames, so the cursor reset below happens before the
            // scene change.
            StartCoroutine(FinishPuzzle());

            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    /// <summary>
    /// Drops a weight on the free slot nearest the given position. The slot is filled before
    /// ActivatePuzzle and the layout check run, so both see the new layout. Every placed weight is
    /// then made interactive again, which undoes the lock applied in HoldWeight.
    /// </summary>
    public void PlaceWeight(CourtyardPillarsWeightController.WeightType weightType, Vector2 position)
    {
        // Only empty slots are candidates, so a weight never lands on top of another.
        Slot closestSlot = FindClosestSlot(position);
        Debug.Log("PlaceWeight: " + weightType + " position: " + position + " closest slot: " + closestSlot.ID);

        GameManager.Instance.HUD.SoundEffects.Play("CourtyardPillars_PlaceWeight");

        CourtyardPillarsWeightController weight = Weights.Single(w => w.TypeOfWeight == weightType);
        // Shows the weight's object for the new slot ID; the object for its old slot was hidden
        // when the weight was picked up.
        weight.SetWeight(closestSlot.ID);

        closestSlot.Weight = weight.gameObject;

        ActivatePuzzle();

        foreach (Slot s in Slots.Where(s => s.Weight.GetComponent<CourtyardPillarsWeightController>().TypeOfWeight != CourtyardPillarsWeightController.WeightType.None))
        {
            s.Weight.GetComponent<CourtyardPillarsWeightController>().IsInteractive = true;
        }

        // Until the puzzle is active the layout is not checked, so early placements never count as
        // a solve.
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleActive)
        {
            CheckPuzzleSolution(false);
        }

        DownNav.SetActive(true);
    }

    /// <summary>
    /// Reached through the weight controller when a placed weight is clicked. The icon copies the
    /// clicked sprite, and its collider is turned off so it does not receive mouse input while it
    /// follows the cursor.
    /// </summary>
    public void HoldWeight(CourtyardPillarsWeightController.WeightType weightType, int spriteId)
    {
        heldWeight = weightType;
        HeldWeightIcon.GetComponent<tk2dSprite>().SetSprite(spriteId);
        HeldWeightIcon.SetActive(true);
        HeldWeightIcon.collider.enabled = false;

        // Frees the weight's slot; Single requires the weight to be in exactly one slot.
        Slot slotToClear = Slots.Single(s => s.Weight.GetComponent<CourtyardPillarsWeightController>().TypeOfWeight == weightType);
        slotToClear.Weight = nullSlot;

        // Locks every other placed weight, so only one can be carried at a time.
        foreach (Slot s in Slots.Where(s => s.Weight.GetComponent<CourtyardPillarsWeightController>().TypeOfWeight != CourtyardPillarsWeightController.WeightType.None))
        {
            s.Weight.GetComponent<CourtyardPillarsWeightController>().IsInteractive = false;
        }

        GameManager.Instance.SetActiveCursor(GameManager.CursorType.Grip);

        DownNav.SetActive(false);
    }

    /// <summary>
    /// Scans the empty slots by straight-line distance. The starting value of 2000 acts as a
    /// cut-off: if no empty slot lies nearer than that, the result is null. Because the test is
    /// strictly less-than, ties keep the earlier slot; for example, a point at x -391 between slot
    /// 1 (-406) and slot 2 (-376) goes to slot 1.
    /// </summary>
    private Slot FindClosestSlot(Vector2 position)
    {
        float clostestDistance = 2000.0f;
        float currentDistance = 0.0f;
        Slot closestSlot = null;

        foreach (Slot slot in Slots)
        {
            if (slot.Weight.GetComponent<CourtyardPillarsWeightController>().TypeOfWeight == CourtyardPillarsWeightController.WeightType.None)
            {
                currentDistance = Vector2.Distance(position, slot.Position);

                if (currentDistance < clostestDistance)
                {
                    clostestDistance = currentDistance;
                    closestSlot = slot;
                }
            }
        }

        return closestSlot;
    }

    /// <summary>
    /// Makes the restore part of Navigate run only once for each controller.
    /// </summary>
    private bool m_bFirstNavigate = true;

    /// <summary>
    /// Restores the scene from saved state. On the first call, an unsolved puzzle gets each placed
    /// weight in a fixed starting slot (Jupiter 1, Mars 2, Mercury 3, Saturn 4, Venus 5), all of
    /// them interactive. Later calls only refresh music, platforms and the completed view.
    /// </summary>
    private void Navigate()
    {
        if (m_bFirstNavigate)
        {
            if (!GameManager.Instance.State.IsCourtyardPillarsPuzzleCompleted)
            {
                if (GameManager.Instance.State.IsCourtyardPillarsJupiterPlaced)
                {
                    CourtyardPillarsWeightController jupiterweight = Weights.Single(w => w.TypeOfWeight == CourtyardPillarsWeightController.WeightType.Jupiter);
                    Slots.Single(s => s.ID == 1).Weight = jupiterweight.gameObject;
                    jupiterweight.SetWeight(1);
                    jupiterweight.IsInteractive = true;
                }

                if (GameManager.Instance.State.IsCourtyardPillarsMarsPlaced)
                {
                    CourtyardPillarsWeightController marsweight = Weights.Single(w => w.TypeOfWeight == CourtyardPillarsWeightController.WeightType.Mars);
                    Slots.Single(s => s.ID == 2).Weight = marsweight.gameObject;
                    marsweight.SetWeight(2);
                    marsweight.IsInteractive = true;
                }

                if (GameManager.Instance.State.IsCourtyardPillarsMercuryPlaced)
                {
                    CourtyardPillarsWeightController mercuryweight = Weights.Single(w => w.TypeOfWeight == CourtyardPillarsWeightController.WeightType.Mercury);
                    Slots.Single(s => s.ID == 3).Weight = mercuryweight.gameObject;
                    mercuryweight.SetWeight(3);
                    mercuryweight.IsInteractive = true;
                }

                if (GameManager.Instance.State.IsCourtyardPillarsSaturnPlaced)
                {
                    CourtyardPillarsWeightController saturnweight = Weights.Single(w => w.TypeOfWeight == CourtyardPillarsWeightController.WeightType.Saturn);
                    Slots.Single(s => s.ID == 4).Weight = saturnweight.gameObject;
                    saturnweight.SetWeight(4);
                    saturnweight.IsInteractive = true;
                }

                if (GameManager.Instance.State.IsCourtyardPillarsVenusPlaced)
                {
                    CourtyardPillarsWeightController venusweight = Weights.Single(w => w.TypeOfWeight == CourtyardPillarsWeightController.WeightType.Venus);
                    Slots.Single(s => s.ID == 5).Weight = venusweight.gameObject;
                    venusweight.SetWeight(5);
                    venusweight.IsInteractive = true;
                }
            }

            // Shows the HUD puzzle state again for an active puzzle that was restored from saved
            // state.
            if (GameManager.Instance.State.IsCourtyardPillarsPuzzleActive)
            {
                GameManager.Instance.HUD.ActivatePuzzle();
            }

            m_bFirstNavigate = false;
        }

        if (BackgroundMusic != null)
        {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
        }

        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleCompleted || GameManager.Instance.State.IsCourtyardPillarsPuzzleActive)
        {
            LeftPlatform.SetActive(false);
            RightPlatform.SetActive(false);
        }

        if (!GameManager.Instance.State.IsCourtyardPillarsPuzzleCompleted)
        {
            // Covers the case where all five weights were placed before this visit.
            ActivatePuzzle();
        }
        else
        {
            GameManager.Instance.HUD.DeactivatePuzzle(false);
            Glow.GetComponent<tk2dSprite>().color = Color.white;
            Key.SetActive(!GameManager.Instance.State.IsCourtyardKeyKeyTaken);
            PillarsDown.SetActive(true);
            PillarsUp.SetActive(false);

            // Runs only after a solve in this session; a solve loaded from saved state was already
            // laid out by Start. Left slots (ID 1 to 6) get x 19.5 and right slots get x -19.5, so
            // in layout 1 Saturn in slot 1 moves to 19.5 and Mars in slot 10 moves to -19.5.
            if (isFirstNavigateAfterSolve)
            {
                isFirstNavigateAfterSolve = false;

                foreach (Slot s in Slots)
                {
                    if (s.ID <= 6)
                    {
                        s.Weight.transform.localPosition = new Vector3(19.5f, -50.5f, 0.0f);
                    }
                    else
                    {
                        s.Weight.transform.localPosition = new Vector3(-19.5f, -50.5f, 0.0f);
                    }
                }
            }
        }
    }

    private void ItemAdded(HUDController.InventoryItem item)
    {
        // In an embedded scene, receiving that scene's all-items-found reward closes the embed
        // panel.
        if (transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
            item == transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound()
    {
    }

    private void OnMouseEnter()
    {
    }

    private void OnMouseExit()
    {
    }

    private void OnMouseUp()
    {
        // Drops the carried weight where the mouse is released, then clears the held state and
        // hides the icon. Nothing happens if the puzzle is not active or nothing is held.
        if (GameManager.Instance.State.IsCourtyardPillarsPuzzleActive && heldWeight != CourtyardPillarsWeightController.WeightType.None)
        {
            PlaceWeight(heldWeight, ConvertMousePosition());
            heldWeight = CourtyardPillarsWeightController.WeightType.None;
            HeldWeightIcon.SetActive(false);
        }
    }

    private void OnMouseDown()
    {
    }
}
