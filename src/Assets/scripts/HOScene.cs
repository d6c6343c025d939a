/*
 * Runs one hidden-object, puzzle, cutscene or embedded scene: it picks which hidden-object groups
 * the player must find, restores or saves their progress in the game state, and drives the HUD and
 * tween animations when the player enters or leaves the scene. Start builds the collectible list
 * and then deactivates the scene; Navigate later activates it, animates it in, and fills the
 * finder panel. CollectItem marks items found, animates them to their finder label, saves progress
 * and, once every collectible group is collected, grants rewards and sets the configured state
 * flag. Hint queries go through the ordered hints list. The journal animation runs through
 * AddContentToJournal.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;


public class HOScene : MonoBehaviour {

    /// <summary>
    /// When false, the scene counts as fully found, shows the inventory panel instead of the
    /// finder, and CollectItem ignores clicks. Start forces it false for deferred scenes.
    /// </summary>
    public bool HasHiddenObjects;

    /// <summary>
    /// Shown through the inventory dialog by AllHiddenItemsFound unless it is None.
    /// </summary>
    public HUDController.InventoryItem AllItemsFoundReward;

    public GameObject ParentScene;

    public bool HasBeenVisited { get; private set; }

    public bool IsPuzzle;

    /// <summary>
    /// Candidate pool for the search; every entry is expected to carry an HOGroup component, and
    /// LoadHiddenObjectData looks entries up by GameObject name.
    /// </summary>
    public List<GameObject> HiddenObjects = new List<GameObject>();

    private TransitionCameraController TransitionCamera;

    /// <summary>
    /// The groups chosen for this play-through. Their order is the order written to and read from
    /// the game state.
    /// </summary>
    private List<GameObject> collectibles = new List<GameObject>();

    /// <summary>
    /// Dirty flag: SaveHiddenObjectData writes only while it is set and clears it afterwards, so
    /// repeated save calls with no change do nothing.
    /// </summary>
    private bool isCollectiblesDataUpdated;

    private GameObject FillCameraObject;

    public string SceneName = string.Empty;

    public SceneType TypeOfScene = SceneType.Fill;

    public bool IsSkippable;

    public bool IsLevelEnding;

    /// <summary>
    /// Name of a field on GameState that AllHiddenItemsFound sets to true through reflection; empty
    /// means no flag is set.
    /// </summary>
    public string AllItemsFoundState = string.Empty;

    public string PuzzleInstructions = string.Empty;

    public bool IsDeferred;

    /// <summary>
    /// Where an embed scene grew from, kept so that closing it can tween the scene back to the same
    /// point.
    /// </summary>
    public Vector3 NavigationOrigin = new Vector3(0.0F, 0.0F, 0.0F);

    /// <summary>
    /// Consulted in list order by HasAvailableActivity and ShowHint, so earlier hints take
    /// priority.
    /// </summary>
    public List<HOHint> hints = new List<HOHint>();

    /// <summary>
    /// Chooses which branch of Navigate runs. A JournalPage target matches none of the transition
    /// branches, so the source scene is not hidden by Navigate.
    /// </summary>
    public enum SceneType
    {
        CutScene,
        Fill,
        Embed,
        JournalPage
    }

    // Use this for initialization
    void Start()
    {
        // Both cameras are found by absolute path from the hierarchy root, so they must exist
        // under those exact names when the scene starts.
        TransitionCamera = transform.Find("/TransitionCamera").gameObject.GetComponent<TransitionCameraController>();
        FillCameraObject = transform.Find("/FillCamera").gameObject; 

        // Runs before the IsDeferred check, so a deferred scene still builds and saves its
        // collectible list even though hidden objects are switched off just after.
        GenerateCollectibles();

        HasBeenVisited = false;

        if (IsDeferred)
        {
            HasHiddenObjects = false;
        }

        // Every scene starts hidden; Navigate is what activates it, so Update and the game-time
        // counting run only for the scene being shown.
        gameObject.SetActive(false);
    }

    // Randomly pick twelve objects to search for
    public void GenerateCollectibles()
    {
        // Rebuilding is safe to repeat: earlier picks were marked IsCollectible, so they return as
        // "must" objects and the random top-up takes nothing once twelve are already listed.
        if (HasHiddenObjects)
        {
            collectibles.Clear();

            // First check GameState
            if (GameManager.Instance.State.HasHiddenObjectData(SceneName))
            {
                // Saved data wins over a fresh random pick, so the same groups, finder text and
                // found items come back on every load.
                LoadHiddenObjectData(GameManager.Instance.State.GetHiddenObjectData(SceneName));
            }
            else
            {
                // These are the "must" objects
                collectibles.AddRange(HiddenObjects.Where(ho => ho.GetComponent<HOGroup>().IsCollectible == true));

                // Pick random remainder
                collectibles.AddRange(HiddenObjects.Where(ho => ho.GetComponent<HOGroup>().IsCollectible == false).OrderBy(x => UnityEngine.Random.value).Take(12 - collectibles.Count()));
                
                // Set all these objects to collectible, so future calls to GenerateCollectibles don't try to remake the list
                collectibles.ForEach(c => c.GetComponent<HOGroup>().IsCollectible = true);

            }

            // Turn off all colliders for all non-collectible hidden objects
            foreach (GameObject ho in HiddenObjects.Where(ho => ho.GetComponent<HOGroup>().IsCollectible == false))
            {
                foreach (Collider col in ho.transform.GetComponentsInChildren<Collider>())
                {
                    col.enabled = false;
                }
            }

            // Marks the new or reloaded list as changed so the following save writes it to the
            // game state.
            isCollectiblesDataUpdated = true;
            SaveHiddenObjectData();
        }
    }

    // Update is called once per frame
    void Update()
    {
       // Only Fill scenes add to the played time, and only while this scene is active.
       if (TypeOfScene == SceneType.Fill)
        {
            GameManager.Instance.State.GameTime += Time.deltaTime;
        }
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// Restores each saved group by name, copying the finder slot, text and flags back onto its
    /// HOGroup. Single requires exactly one HiddenObjects entry with that name.
    /// </summary>
    void LoadHiddenObjectData(GameState.HiddenObjectGroupData[] hiddenObjectGroupData)
    {
        for ( int i = 0; i < hiddenObjectGroupData.Length; ++i )
        {
            GameObject hiddenObject = HiddenObjects.Single(o => o.name == hiddenObjectGroupData[i].GameObjectName);
            collectibles.Add(hiddenObject);

            HOGroup hoGroup = hiddenObject.GetComponent<HOGroup>();

            hoGroup.FinderIndex = hiddenObjectGroupData[i].FinderIndex;
            hoGroup.FinderText = hiddenObjectGroupData[i].FinderText;
            hoGroup.IsCollected = hiddenObjectGroupData[i].IsCollected;
            hoGroup.IsCollectible = hiddenObjectGroupData[i].IsCollectible;
            hoGroup.IsInventory = hiddenObjectGroupData[i].IsInventory;

            for (int j = 0; j < hiddenObjectGroupData[i].Items.Length; ++j)
            {
                // Items are found by child name under the group, so saved item names must still
                // match the scene hierarchy.
                GameObject hoItem = hiddenObject.transform.FindChild(hiddenObjectGroupData[i].Items[j].GameObjectName).gameObject;
                HOItem hoItemInfo = hoItem.GetComponent<HOItem>();

                hoItemInfo.IsFound = hiddenObjectGroupData[i].Items[j].IsFound;

                if (hoItemInfo.IsFound)
                {
                    // An item already found has its in-scene picture hidden, so it cannot be seen
                    // or clicked again after a reload.
                    hoItemInfo.PlacedImage.SetActive(false);
                }
            }
        }
    }

    public void SaveHiddenObjectData()
    {
        // Skips the write when nothing is listed or nothing has changed since the last save.
        if ((collectibles.Count > 0) && isCollectiblesDataUpdated)
        {
            GameState.HiddenObjectGroupData[] hiddenObjectGroupData = new GameState.HiddenObjectGroupData[collectibles.Count];

            for (int i = 0; i < collectibles.Count; ++i )
            {
                hiddenObjectGroupData[i] = new GameState.HiddenObjectGroupData();

                hiddenObjectGroupData[i].GameObjectName = collectibles[i].name;
                HOGroup hoGroup = collectibles[i].GetComponent<HOGroup>();
                hiddenObjectGroupData[i].FinderIndex = hoGroup.FinderIndex;
                hiddenObjectGroupData[i].FinderText = hoGroup.FinderText;
                hiddenObjectGroupData[i].IsCollected = hoGroup.IsCollected;
                hiddenObjectGroupData[i].IsCollectible = hoGroup.IsCollectible;
                hiddenObjectGroupData[i].IsInventory = hoGroup.IsInventory;

                // Includes inactive children, so items whose images were switched off are still
                // saved with their found state.
                List<HOItem> allItems = hoGroup.gameObject.transform.GetComponentsInChildren<HOItem>(true).ToList();

                hiddenObjectGroupData[i].Items = new GameState.HiddenObjectItemData[allItems.Count];

                for (int j = 0; j < allItems.Count; ++j)
                { 
                    hiddenObjectGroupData[i].Items[j] = new GameState.HiddenObjectItemData();
                    hiddenObjectGroupData[i].Items[j].GameObjectName = allItems[j].gameObject.name;
                    hiddenObjectGroupData[i].Items[j].IsFound = allItems[j].IsFound;
                }
            }

            GameManager.Instance.State.SetHiddenObjectData(SceneName, hiddenObjectGroupData);

            isCollectiblesDataUpdated = false;
        }

    }

    /// <summary>
    /// True when the scene has no hidden objects at all; otherwise only when every group in the
    /// chosen list is collected.
    /// </summary>
    public bool AreAllObjectsFound
    {
        get
        {
            if (HasHiddenObjects)
            {
                return collectibles.All(c => c.GetComponent<HOGroup>().IsCollected == true);
            }
            else
            {
                return true;
            }
        }
    }

    public int GetNumItemsCollected()
    {
        return collectibles.Count(c => c.GetComponent<HOGroup>().IsCollected);
    }


    /// <summary>
    /// Completion callback of the embed-closing tween: the closed scene comes in as the tween
    /// parameter, is hidden, and has the full scale restored that the closing tween shrank to 0.01.
    /// </summary>
    void EmbedClosed(TweenEvent e)
    {
        GameObject closedObject = (GameObject)e.parms[0];
        closedObject.SetActive(false);
        closedObject.transform.localScale = new Vector3(1f, 1f, 1f);

        // we need to wait to allow input when the embed scene's local camera is closed / deactivated
        // note: alternatively we could destroy the local camera in Awake so we don't need it later
        GameManager.Instance.HUD.IsNavigationComplete = true;

    }

    /// <summary>
    /// Completion callback of the embed-opening scale tween; it ends the navigation wait set in
    /// Navigate.
    /// </summary>
    void NavigateToEmbedComplete ()
    {
        GameManager.Instance.HUD.IsNavigationComplete = true;
    }

    /// <summary>
    /// Makes this scene the active one and animates the switch according to its own type and the
    /// type of the scene being left. Navigating to the scene that is already active skips every
    /// animation and only refreshes the finder, the background and input.
    /// </summary>
    public void Navigate(NavigationContext.NavigationTransition transitionType, Vector3 origin, float timeToTransition)
    {

        Debug.Log("HOScene: Navigate to " + SceneName + ", transition type: " + transitionType);

        GameManager.Instance.HUD.CenterPanel.Lower(true);

        // The previous active scene has to be read before it is overwritten, because every branch
        // below animates or hides it.
        GameObject sourceSceneObject = GameManager.Instance.State.ActiveScene;
        GameManager.Instance.State.ActiveScene = gameObject;

        gameObject.SetActive(true);

        GameManager.Instance.HUD.HidePuzzleInstructions();

        HasBeenVisited = true;

        if (sourceSceneObject != gameObject)
        {
            // EMBED scene should animate into place based on the navigation origin + the TimeToTransition and blur the inactive scene
            if (TypeOfScene == SceneType.Embed)
            {

                // Held false until NavigateToEmbedComplete runs at the end of the scale tween.
                GameManager.Instance.HUD.IsNavigationComplete = false;

                // start the embed from the scene's local origin (0, 0, 0)
                gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);

                NavigationOrigin = origin;

                FillCameraObject.GetComponent<BlurEffect>().enabled = true;

                if (!IsPuzzle)
                {
                    GameManager.Instance.HUD.DeactivateSkipButton();
                }
                else
                {
                    if (IsSkippable)
                    {
                        GameManager.Instance.HUD.ActivateSkipButton();
                    }

                    // show the puzzle dialog
                    GameManager.Instance.HUD.ShowPuzzleInstructions();
                }

                HOTween.Kill(gameObject.transform);
                gameObject.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
                // Grows the scene from 0.01 to full scale over timeToTransition seconds; the kill
                // just above stops any unfinished open or close tween on the same transform first.
                HOTween.To(gameObject.transform, timeToTransition, new TweenParms().Prop("localScale", new Vector3(1f, 1f, 1f))
                                                                                   .OnComplete(NavigateToEmbedComplete));
                
                // move the scene object into the correct nav origin position
                Vector3 nextPosition = gameObject.transform.localPosition;
                // Keeps the current z, so the position tween only moves in x and y.
                origin.z = nextPosition.z;
                Debug.Log("Navigate: Position: " + origin);

                TweenParms navTweenParams = new TweenParms().Prop("localPosition", origin);

                var childCamera = gameObject.GetComponentInChildren<Camera>();

                if (childCamera != null)
                {
                    navTweenParams.OnUpdate(() =>
                    {
                        Vector3 pos = gameObject.transform.localPosition;

                        // because the parent scene is being animated x and y need to account for the scale factor
                        // otherwise the inverse camera offset will not ensure the new embed scene is in frame
                        pos.x /= -gameObject.transform.localScale.x;
                        // The child camera is moved opposite to the scene, divided by its scale.
                        // Example: a position x of 2 at scale 0.5 puts the camera at x = -4,
                        // keeping the embed in frame while it grows.
                        pos.y /= -gameObject.transform.localScale.y;

                        childCamera.gameObject.transform.localPosition = pos;
                    });
                }

                // animate local position AND scale at the same time
                HOTween.From(gameObject.transform, timeToTransition, navTweenParams);
            }
            else // Starting new fill or cutscene on top of embed?
            {

                GameManager.Instance.HUD.SoundEffects.ChangeScene();

                if (TypeOfScene == SceneType.Fill)
                {
                    // if we're going from embed to fill need to animate the old embedded scene
                    if (sourceSceneObject != null )
                    {
                        if (sourceSceneObject.GetComponent<HOScene>().TypeOfScene == SceneType.Embed)
                        {
                            // Leaving an embed for a fill scene: the blur behind the embed is
                            // removed and the embed shrinks back into its stored NavigationOrigin;
                            // EmbedClosed then hides it and re-enables navigation.
                            FillCameraObject.GetComponent<BlurEffect>().enabled = false;

                            GameManager.Instance.HUD.IsNavigationComplete = false;

                            HOTween.Kill(sourceSceneObject.transform);

                            // zero out - scale and then set position to the close...
                            HOTween.To(sourceSceneObject.transform, timeToTransition, new TweenParms().Prop("localScale", new Vector3(0.01f, 0.01f, 0.01f)));

                            TweenParms navTweenParams = new TweenParms().Prop("localPosition", sourceSceneObject.GetComponent<HOScene>().NavigationOrigin)
                                                                        .OnComplete(EmbedClosed, sourceSceneObject);

                            var childCamera = sourceSceneObject.GetComponentInChildren<Camera>();

                            if (childCamera != null)
                            {
                                navTweenParams.OnUpdate(() =>
                                {
                                    Vector3 pos = sourceSceneObject.transform.localPosition;

                                    // because the parent scene is being animated x and y need to account for the scale factor
                                    // otherwise the inverse camera offset will not ensure the new embed scene is in frame
                                    pos.x /= -sourceSceneObject.transform.localScale.x;
                                    pos.y /= -sourceSceneObject.transform.localScale.y;

                                    childCamera.gameObject.transform.localPosition = pos;
                                });
                                
                            }
                           
                            HOTween.To(sourceSceneObject.transform, timeToTransition, navTweenParams);
                        }
                        else
                        {
                            if ( transitionType != NavigationContext.NavigationTransition.None)
                            {
                                // Fill or cutscene sources are handed to the transition camera for
                                // the chosen effect; with no transition they are hidden at once.
                                TransitionCamera.TransitionScene(sourceSceneObject, transitionType);
                            } else
                            {
                                Debug.Log("Navigate: Fill scene: None transition");
                                sourceSceneObject.SetActive(false);
                            }
                        }
                    }

                    GameManager.Instance.HUD.ShowBottomPanel();

                    if (!IsPuzzle)
                    {
                        GameManager.Instance.HUD.DeactivateSkipButton();
                    }
                    else
                    {
                        if (IsSkippable)
                        {
                            GameManager.Instance.HUD.ActivateSkipButton();
                        }

                        // show the puzzle dialog
                        GameManager.Instance.HUD.ShowPuzzleInstructions();
                    }
                }
                else
                {
                    if (TypeOfScene == SceneType.CutScene)
                    {
                        if (sourceSceneObject != null)
                        {
                            if (sourceSceneObject.GetComponent<HOScene>().TypeOfScene == SceneType.Embed)
                            {
                                // A cutscene only clears the blur left by an embed; it does not
                                // animate the embed shut.
                                FillCameraObject.GetComponent<BlurEffect>().enabled = false;
                            }

                            if ( transitionType != NavigationContext.NavigationTransition.None)
                            {
                                TransitionCamera.TransitionScene(sourceSceneObject, transitionType);
                            } else
                            {
                                sourceSceneObject.SetActive(false);
                            }
                        }
                    }
                }
            }
        }

        if (HasHiddenObjects)
        {
            // With hidden objects still to find, the finder is filled and raised later; otherwise
            // the centre panel switches to inventory.
            PopulateFinder();
        }
        else
        {
            GameManager.Instance.HUD.CenterPanel.Lower(false);
            GameManager.Instance.HUD.CenterPanel.SetActivePanel(CenterPanelController.CenterPanelType.Inventory);
        }

        Transform background = transform.FindChild("Background");
        // The scene's Background child must exist, because the Navigate message is sent to it on
        // every visit.
        background.SendMessage("Navigate");

        GameManager.Instance.HUD.AllowInput();
    }

    /// <summary>
    /// Waits one second, then checks once per frame until the HUD allows input, so the finder panel
    /// rises only after any transition has released input.
    /// </summary>
    IEnumerator DelayRaiseHOPanel()
    {
        yield return new WaitForSeconds(1f);
        while (!GameManager.Instance.HUD.IsInputAllowed())
        {
            yield return new WaitForEndOfFrame();
        }
        GameManager.Instance.HUD.CenterPanel.Raise(true);
    }

    public void PopulateFinder()
    {
        // Shows the finder only while at least one chosen group is uncollected; a finished scene
        // clears the finder and shows the inventory.
        if (HasHiddenObjects && collectibles.Any(ho => !ho.GetComponent<HOGroup>().IsCollected))
        {
            if (!GameManager.Instance.State.HintUsedOnHOScene.ContainsKey(SceneName))
            {
                // The entry is only logged here, but AllHiddenItemsFound later reads it with the
                // dictionary indexer when the scene is completed.
                Debug.LogError("Hidden object scene \"" + SceneName + "\" missing from HintUsedOnHOScene save data!");
            }
            
            GameManager.Instance.HUD.CenterPanel.SetActivePanel(CenterPanelController.CenterPanelType.Finder);
            // The finder lists the groups sorted by their finder text.
            GameManager.Instance.HUD.CenterPanel.PopulateFinder(collectibles.OrderBy(ho => ho.GetComponent<HOGroup>().FinderText).ToArray());
            StartCoroutine(DelayRaiseHOPanel());
        }
        else
        {
            GameManager.Instance.HUD.CenterPanel.PopulateFinder(null);
            GameManager.Instance.HUD.CenterPanel.SetActivePanel(CenterPanelController.CenterPanelType.Inventory);
            GameManager.Instance.HUD.CenterPanel.Lower(false);
        }
    }

    /// <summary>
    /// Destroys the scene passed as the tween parameter; with no parameter it does nothing.
    /// </summary>
    void SceneTransitionComplete(TweenEvent e)
    {
        // look up the last scene we got transitoned on top of and
        // delete it
        if (e.parms != null)
        {
            GameObject oldScene = (GameObject)e.parms[0];
            
            Destroy(oldScene);
        }
    }

    /// <summary>
    /// Unfound hidden objects count first. After that, hints are asked in order: the first one that
    /// reports an activity gives true, and a hint that sets the stop flag ends the search with
    /// false.
    /// </summary>
    public bool HasAvailableActivity()
    {
        if (HasHiddenObjects && !AreAllObjectsFound)
        {
            return true;
        }

        bool shouldStopChecking = false;

        for (int i = 0; i < hints.Count; ++i)
        {
            if(hints[i].IsAvailableActivity(out shouldStopChecking))
            {
                return true;
            }
            if (shouldStopChecking)
            {
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns true at the first hint that shows itself. resetHintFill starts true and is
    /// overwritten by each hint asked, so it ends with the value from the hint that showed, or from
    /// the last hint tried when none did.
    /// </summary>
    public bool ShowHint(out bool resetHintFill)
    {
        if (hints.Count == 0)
        {
            Debug.LogWarning("No hints provided for scene " + SceneName + ". This is likely an error.");
        }

        resetHintFill = true;

        for (int i = 0; i < hints.Count; ++i)
        {
           if (hints[i].ShowHint(out resetHintFill))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Picks a random uncollected group and returns the local position of the "Placed" child of its
    /// first unfound item. It expects at least one uncollected group holding an unfound item.
    /// </summary>
    public Vector3 GetHintPosition()
    {
        List<GameObject> unFoundCollectibles = collectibles.Where(c => !c.GetComponent<HOGroup>().IsCollected).ToList();
        int totalUnFoundCollectibles = unFoundCollectibles.Count();        

        int randomIndex = UnityEngine.Random.Range(0, totalUnFoundCollectibles);

        GameObject randomCollectible = unFoundCollectibles[randomIndex];
        HOItem[] items = randomCollectible.transform.GetComponentsInChildren<HOItem>();
        GameObject unFoundHOItemObject = null;

        for (int i = 0; i < items.Length; i++)
        {
            if (!items[i].IsFound)
            {
                unFoundHOItemObject = items[i].gameObject;
                break;
            }
        }

        Vector3 position = unFoundHOItemObject.transform.FindChild("Placed").transform.localPosition;

        return position;
    }

    void OnEnable()
    {
    }

    public void AddContentToJournal()
    {
        // Runs the journal animation on a new empty object named "null"; that name is what later
        // skips the sprite fade, since the empty object has no sprite.
        AddContentToJournal(new GameObject("null"));
    }

    /// <summary>
    /// Flies the given object along a curve and shrinks it, blocking input until
    /// JournalAddAnimationComplete re-allows input and hides the object.
    /// </summary>
    public void AddContentToJournal(GameObject journalContent)
    {
        journalContent.layer = 12; // upper right layer

        SequenceParms parms = new SequenceParms();
        parms.AutoKill(true);
        parms.OnComplete(JournalAddAnimationComplete, journalContent);
        
        Sequence sequence = new Sequence(parms);

        // x eases out while y eases in over the same second, so together they trace a curve rather
        // than a straight line.
        sequence.Append(HOTween.To(journalContent.transform, 1f, new TweenParms().Prop("position", new PlugVector3X(-447f, EaseType.EaseOutQuad))));
        sequence.Insert(0f, HOTween.To(journalContent.transform, 1f, new TweenParms().Prop("position", new PlugVector3Y(-298f, EaseType.EaseInQuad))));

        if (journalContent.name != "null") {
            // The fade starts at 0.75 s and runs 0.5 s; the shrink starts at 0.5 s, so the object
            // fades and shrinks during the last part of the move.
            sequence.Insert(0.75f, HOTween.To(journalContent.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));
        }

        sequence.Insert(0.5f, HOTween.To(journalContent.transform, 0.5f, new TweenParms().Prop("localScale", new Vector3(0.01f, 0.01f, 0.01f))));
        sequence.AppendInterval(0.25f);

        // The tween plugs change only x and y, so the z of 1 set here holds for the whole flight.
        journalContent.transform.position = new Vector3(journalContent.transform.position.x, journalContent.transform.position.y, 1f);

        GameManager.Instance.HUD.BlockInput();
        GameManager.Instance.HUD.SoundEffects.Play("JournalWriting");

        // Sparkle effect for journal entries we want the player to click on
        transform.Find("/UI Root (2D)/Camera/Anchor/GameHUD/BottomPanel/JournalButton/").GetComponent<UISpriteAnimationEx>().PlayForward();

        sequence.Play();
    }


    /// <summary>
    /// Undoes the effects of AddContentToJournal: it stops the task sparkle, plays the journal
    /// button animation in reverse, allows input again and hides the animated object.
    /// </summary>
    void JournalAddAnimationComplete(TweenEvent e)
    {
        Debug.Log("JournalAddAnimationComplete");
        GameManager.Instance.HUD.TaskActiveSparkle.SetActive(false);
        transform.Find("/UI Root (2D)/Camera/Anchor/GameHUD/BottomPanel/JournalButton/").GetComponent<UISpriteAnimationEx>().PlayReverse();

        GameManager.Instance.HUD.AllowInput();

        if (e.parms != null)
        {
            GameObject journalAddObject = (GameObject)e.parms[0];
            journalAddObject.SetActive(false);
        }
    }

    /// <summary>
    /// The clicked object must be an item whose direct parent holds the HOGroup. Clicks are ignored
    /// unless this scene has hidden objects and that group was chosen as collectible.
    /// </summary>
    public void CollectItem(GameObject hoItemObject)
    {
        GameObject hoParentObject = hoItemObject.transform.parent.gameObject;

        if (HasHiddenObjects && hoParentObject.GetComponent<HOGroup>().IsCollectible)
        {
            GameManager.Instance.HUD.CollectedItem();

            GameObject collectedImage = hoItemObject.GetComponent<HOItem>().CollectImage;
            GameObject placedImage = hoItemObject.GetComponent<HOItem>().PlacedImage;
            // FinderIndex picks this group's label and strike line in the centre panel, so it must
            // be within the range of those HUD arrays.
            UILabel itemFinderLabel = GameManager.Instance.HUD.CenterPanel.FinderLabel[hoParentObject.GetComponent<HOGroup>().FinderIndex];
            GameObject line = GameManager.Instance.HUD.CenterPanel.Lines[hoParentObject.GetComponent<HOGroup>().FinderIndex];

            line.SetActive(true);

            string finderText = hoParentObject.GetComponent<HOGroup>().FinderText;

            HOItem hoItem = hoItemObject.GetComponent<HOItem>();
            
            HOItem[] allItems = hoParentObject.transform.GetComponentsInChildren<HOItem>();

            // The clicked item is marked found before the count, so it is included. Example: in a
            // three-item group with one item already found, this click makes 2 of 3, and the group
            // is not yet collected.
            hoItem.IsFound = true;

            var totalItems = allItems.Length;
            var itemsFound = 0;

            for (int i = 0; i < totalItems; ++i)
            {
                if (allItems[i].IsFound)
                {
                    itemsFound++;
                }
            }

            if (totalItems == itemsFound)
            {
                hoParentObject.GetComponent<HOGroup>().IsCollected = true;
            }

            collectedImage.layer = 12;
            // The collected image and its particle child are moved to layer 12 before they are
            // shown and animated.
            collectedImage.transform.FindChild("CollectParticleEffect").gameObject.layer = 12;

            placedImage.SetActive(false);
            collectedImage.SetActive(true);

            TweenToLabel(collectedImage, itemFinderLabel, totalItems, itemsFound, finderText, line);

            GameManager.Instance.HUD.SoundEffects.Play("HiddenObjectFound");

            // Every collect writes progress at once, so found items survive a reload.
            isCollectiblesDataUpdated = true;
            SaveHiddenObjectData();

            // Completion is checked over every HiddenObjects entry flagged collectible, which
            // after generation or loading is the chosen list.
            if (HiddenObjects.Where(ho => ho.GetComponent<HOGroup>().IsCollectible == true).All(ho => ho.GetComponent<HOGroup>().IsCollected == true))
            {
                GameManager.Instance.HUD.CenterPanel.Lower();
                AllHiddenItemsFound();
            }
        }
    }

    /// <summary>
    /// The no-hint counter is increased only when no hint was used on this scene; an achievement is
    /// shown when the counter reaches 5, 10, 15 or 23.
    /// </summary>
    void AllHiddenItemsFound()
    {
        if (!GameManager.Instance.State.HintUsedOnHOScene[SceneName])
        {
            GameManager.Instance.State.HiddenObjectScenesCompleted++;

            if (GameManager.Instance.State.HiddenObjectScenesCompleted == 5)
            {
                GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed 5 hidden object scenes\nwithout hints");
            }
            else if (GameManager.Instance.State.HiddenObjectScenesCompleted == 10)
            {
                GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed 10 hidden object scenes\nwithout hints");
            }
            else if (GameManager.Instance.State.HiddenObjectScenesCompleted == 15)
            {
                GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed 15 hidden object scenes\nwithout hints");
            }
            else if (GameManager.Instance.State.HiddenObjectScenesCompleted == 23)
            {
                GameManager.Instance.HUD.AchievementPanel.GetComponent<AchievementPanelController>().DisplayAchievement("Completed all 23 hidden object\nscenes without hints");
            }
        }

        GameManager.Instance.HUD.CenterPanel.Lower();
        GameManager.Instance.HUD.CenterPanel.PopulateFinder(null);

        if (AllItemsFoundReward != HUDController.InventoryItem.None)
        {
            GameManager.Instance.HUD.ShowInventoryDialog(AllItemsFoundReward);
        }

        if (AllItemsFoundState != null && !string.Empty.Equals(AllItemsFoundState))
        {
            // The name is looked up as a public field of GameState and set to true, so that field
            // has to be a bool with exactly this name, or the error branch logs the failure.
            FieldInfo stateField = typeof(GameState).GetField(AllItemsFoundState);

            // Field exists?
            if (stateField != null)
            {
                // yes: set it true
                stateField.SetValue(GameManager.Instance.State, true);
            }
            else
            {
                Debug.LogError("Could not set all items found state " + AllItemsFoundState);
            }
        }

        Transform background = transform.FindChild("Background");
        // The Background child is notified so it can react to the scene being completed.
        background.SendMessage("HiddenObjectsFound");
    }


    void CollectingAnimationComplete(TweenEvent e)
    {
        if (e.parms != null)
        {
            GameObject collectObject = (GameObject)e.parms[0];
            collectObject.SetActive(false);
        }
    }

    /// <summary>
    /// Flies the collected image to its finder label, fading it during the final half second, and
    /// hides it when the sequence ends.
    /// </summary>
    void TweenToLabel(GameObject sprite, UILabel label, int totalItems, int foundItems, string finderText, GameObject line)
    {
        SequenceParms parms = new SequenceParms();
        parms.AutoKill(true);
        parms.OnComplete(CollectingAnimationComplete, sprite);

        Sequence sequence = new Sequence(parms);

        sequence.Append(HOTween.To(sprite.transform, 1f, new TweenParms().Prop("position", new PlugVector3X(label.transform.localPosition.x, EaseType.EaseOutQuad))));
        sequence.Insert(0f, HOTween.To(sprite.transform, 1f, new TweenParms().Prop("position", new PlugVector3Y(label.transform.localPosition.y, EaseType.EaseInQuad))));
        sequence.Insert(0.75f, HOTween.To(sprite.GetComponent<tk2dSprite>(), 0.5f, new TweenParms().Prop("color", Color.clear)));
        sequence.AppendInterval(0.25f);

        sprite.transform.position = new Vector3(sprite.transform.position.x, sprite.transform.position.y, 1f);

        sequence.Play();


        // When the group is complete, its label and strike line turn gray over three seconds.
        if (totalItems == foundItems)
        {
            TweenParms parms2 = new TweenParms();
            parms2.Prop("color", Color.gray);
            HOTween.To(label, 3f, parms2);

            HOTween.To(line.GetComponent<UISprite>(), 3f, new TweenParms().Prop("color", Color.gray));
        }

        if (totalItems > 1)
        {
            // Multi-item groups show how many items remain. Example: 3 items with 1 found gives
            // the finder text followed by " (2)".
            label.text = finderText + " (" + (totalItems - foundItems) + ")";
        }
    }

}
