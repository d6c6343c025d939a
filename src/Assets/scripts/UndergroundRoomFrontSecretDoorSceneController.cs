using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class UndergroundRoomFrontSecretDoorSceneController : MonoBehaviour {
    // Public parameters
    public GameObject Control1;
    public GameObject Control2;
    public GameObject Control3;
    public GameObject Control4;
    public GameObject Control5;
    public GameObject Control6;
    public GameObject Control7;
    public GameObject Control8;
    public GameObject Control9;
    public GameObject Control10;
    public GameObject Control11;
    public GameObject Control12;
    public GameObject Control13;
    public GameObject Control14;
    public GameObject Control15;
    /// <summary>
    /// Shared empty-slot marker. A slot counts as empty when its Control's name is "NullTile".
    /// After a jump, several slots reference this one object at once, so the name lookups that use
    /// Single only work for real pieces.
    /// </summary>
    public GameObject NullTile;
    public GameObject Eye;
    public GameObject Lines;
    public GameObject EmptySlot1;
    public GameObject EmptySlot2;
    public GameObject BackgroundMusic;
    public GameObject UndergroundRoomFront;
    /// <summary>
    /// Indexed by Tile.index (0 to 14), so each entry is the highlight for the slot with that
    /// index. TileSelected reads the entries at connected tiles' indices.
    /// </summary>
    public List<tk2dSprite> PuzzleHighlight = new List<tk2dSprite>();

    // Member variables
    private List<Tile> Tiles = new List<Tile>();
    /// <summary>
    /// TileAnimate increments this and TileAnimateComplete decrements it. IsCommittingAnimation
    /// reports true while any started animation has not reported completion, so the two calls must
    /// come in pairs.
    /// </summary>
    private int animationRefCount = 0;
    
    // Constants
    private readonly Vector3 TILE_POSITION_1 = new Vector3(-18.5f, 148f, 0f);
    /// <summary>
    /// These positions lay out a triangular board of 15 slots in rows of 1, 2, 3, 4 and 5 from top
    /// to bottom. TILE_POSITION_n belongs to the Tile with index n - 1, and TileRemoveComplete
    /// hands it back.
    /// </summary>
    private readonly Vector3 TILE_POSITION_2 = new Vector3(-70f, 81f, 0f);
    private readonly Vector3 TILE_POSITION_3 = new Vector3(33.5f, 81f, 0f);
    private readonly Vector3 TILE_POSITION_4 = new Vector3(-124f, 15.5f, 0f);
    private readonly Vector3 TILE_POSITION_5 = new Vector3(-19.5f, 15.5f, 0f);
    private readonly Vector3 TILE_POSITION_6 = new Vector3(83.5f, 15.5f, 0f);
    private readonly Vector3 TILE_POSITION_7 = new Vector3(-180, -50f, 0f);
    private readonly Vector3 TILE_POSITION_8 = new Vector3(-75.5f, -50f, 0f);
    private readonly Vector3 TILE_POSITION_9 = new Vector3(26.5f, -50f, 0f);
    private readonly Vector3 TILE_POSITION_10 = new Vector3(130f, -49f, 0f);
    private readonly Vector3 TILE_POSITION_11 = new Vector3(-225f, -114f, 0f);
    private readonly Vector3 TILE_POSITION_12 = new Vector3(-121.5f, -117f, 0f);
    private readonly Vector3 TILE_POSITION_13 = new Vector3(-18.5f, -117f, 0f);
    private readonly Vector3 TILE_POSITION_14 = new Vector3(84.5f, -117f, 0f);      
    private readonly Vector3 TILE_POSITION_15 = new Vector3(188f, -117f, 0f);

    // Unity methods. See http://unity3d.com/support/documentation/ScriptReference/MonoBehaviour.html for more details.
    private void Start() {
        // The graph must exist before either branch, since both walk Tiles and look up Tile11 by
        // name.
        LinkTiles();

        // Until the puzzle piece has been placed, every real piece and the reset button ignore
        // clicks. NullTile keeps its collider because the loop skips it.
        if (!GameManager.Instance.State.IsUndergroundRoomFrontSecretDoorPuzzlePiecePlaced) {
            foreach (var tile in Tiles) {
                if (tile.Control.name != "NullTile") {
                    tile.Control.collider.enabled = false;
                }
            }
            
            // FindChild returns null when no child has this name, so the parent must contain a
            // ResetButton or the next line throws.
            GameObject resetButton = transform.parent.FindChild("ResetButton").gameObject;
            resetButton.collider.enabled = false;
        }
        else {
            // Single throws unless exactly one slot holds an object named Tile11. Right after
            // LinkTiles that is slot 11.
            Tiles.Single(t => t.Control.name == "Tile11").Control.GetComponent<tk2dSprite>().color = Color.white;
            Eye.GetComponent<tk2dSprite>().color = Color.white;

            // With the piece already placed, the puzzle is enabled at once and both placeholder
            // slots are hidden.
            ActivatePuzzle();

            EmptySlot1.SetActive(false);
            EmptySlot2.SetActive(false);
        }
    }

    private void Update() {
    }

    // Internal game logic methods
    private void Navigate() {
        // Plays music chosen by the BackgroundMusic object's name. With no object assigned, the
        // current music is left as it is.
        if (BackgroundMusic != null) {
            GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.gameObject.name);
        }
    }

    private void ItemAdded(HUDController.InventoryItem item) {
        // The embed panel closes only when this scene is embedded and the added item is the
        // scene's all-items-found reward. Any other item is ignored.
        if (transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed &&
            item == transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward) {
                transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    private void HiddenObjectsFound() {

    }

    private void SkipPuzzle() {
        // Skipping takes the same completion path but leaves PuzzlesCompleted unchanged.
        PuzzleComplete(skipped: true);
    }

    private void PuzzleComplete(bool skipped) {
        GameManager.Instance.HUD.HidePuzzleInstructions();
        GameManager.Instance.HUD.SoundEffects.PlayUISound("MiniGameComplete");

        // The task is completed only while it is still active. A task in any other state is left
        // alone.
        if (GameManager.Instance.State.TaskData[TaskPanelController.Task.C7AccessTheSecretRoom] == GameState.TaskState.Active) {
            GameManager.Instance.HUD.TaskPanel.GetComponent<TaskPanelController>().CompleteTask(TaskPanelController.Task.C7AccessTheSecretRoom);
        }

        // Both flags are set as soon as PuzzleComplete runs, before the one-second Lines fade
        // starts.
        GameManager.Instance.State.IsUndergroundRoomFrontSecretDoorPuzzleSolved = true;
        GameManager.Instance.State.IsUndergroundRoomFrontSecretDoorOpeningQueued = true;

        if (!skipped) {
            GameManager.Instance.State.PuzzlesCompleted++;
        }

        // Fades the Lines sprite to white over one second. Navigation happens only in the
        // OnComplete callback, PuzzleSolvedAnimationComplete.
        HOTween.To(Lines.GetComponent<tk2dSprite>(), 1f, new TweenParms().Prop("color", Color.white).OnComplete(PuzzleSolvedAnimationComplete));
    }

    /// <summary>
    /// Turns on play by re-enabling the colliders that Start disabled, setting Tile11 to white and
    /// fading the Eye to white over one second. Start calls it directly when the piece is already
    /// placed.
    /// </summary>
    public void ActivatePuzzle() {
        GameManager.Instance.HUD.ActivatePuzzle();

        Tiles.Single(t => t.Control.name == "Tile11").Control.GetComponent<tk2dSprite>().color = Color.white;

        foreach(var tile in Tiles.Where(t => t.Control.name != "NullTile")) {
            tile.Control.collider.enabled = true;
        }

        GameObject resetButton = transform.parent.FindChild("ResetButton").gameObject;
        resetButton.collider.enabled = true;

        HOTween.To(Eye.GetComponent<tk2dSprite>(), 1f, new TweenParms().Prop("color", Color.white));
    }

    /// <summary>
    /// Builds the board graph from scratch with slot 13 as the only empty slot, so calling it after
    /// Tiles.Clear() restores the starting layout. Each Connection ID names a straight line, and a
    /// jump is legal only when both hops share an ID. For example, tile4 links to tile8 with ID 6
    /// and tile8 links on to tile13 with ID 6, so a piece on tile4 can jump over tile8 into the
    /// empty tile13.
    /// </summary>
    private void LinkTiles() {
        Tile tile1 = new Tile(0);
        Tile tile2 = new Tile(1);
        Tile tile3 = new Tile(2);
        Tile tile4 = new Tile(3);
        Tile tile5 = new Tile(4);
        Tile tile6 = new Tile(5);
        Tile tile7 = new Tile(6);
        Tile tile8 = new Tile(7);
        Tile tile9 = new Tile(8);
        Tile tile10 = new Tile(9);
        Tile tile11 = new Tile(10);
        Tile tile12 = new Tile(11);
        Tile tile13 = new Tile(12);
        Tile tile14 = new Tile(13);
        Tile tile15 = new Tile(14);

        tile1.Position = TILE_POSITION_1;
        tile1.Control = Control1;
        tile1.Connections.Add(new Connection(1, tile2));
        tile1.Connections.Add(new Connection(2, tile3));

        tile2.Position = TILE_POSITION_2;
        tile2.Control = Control2;
        tile2.Connections.Add(new Connection(1, tile1)); //1 <-> 2
        tile2.Connections.Add(new Connection(3, tile5)); //2 <-> 3
        tile2.Connections.Add(new Connection(1, tile4)); //3 <-> 4

        tile3.Position = TILE_POSITION_3; 
        tile3.Control = Control3;
        tile3.Connections.Add(new Connection(2, tile1));
        tile3.Connections.Add(new Connection(4, tile5));
        tile3.Connections.Add(new Connection(2, tile6));

        tile4.Position = TILE_POSITION_4;
        tile4.Control = Control4;
        tile4.Connections.Add(new Connection(1, tile2));
        tile4.Connections.Add(new Connection(5, tile5));
        tile4.Connections.Add(new Connection(1, tile7));
        tile4.Connections.Add(new Connection(6, tile8));

        tile5.Position = TILE_POSITION_5; 
        tile5.Control = Control5;
        tile5.Connections.Add(new Connection(3, tile2));
        tile5.Connections.Add(new Connection(4, tile3));
        tile5.Connections.Add(new Connection(5, tile4));
        tile5.Connections.Add(new Connection(5, tile6));
        tile5.Connections.Add(new Connection(4, tile8));
        tile5.Connections.Add(new Connection(3, tile9));

        tile6.Position = TILE_POSITION_6;
        tile6.Control = Control6;        
        tile6.Connections.Add(new Connection(2, tile3));
        tile6.Connections.Add(new Connection(5, tile5));
        tile6.Connections.Add(new Connection(7, tile9));
        tile6.Connections.Add(new Connection(2, tile10));

        tile7.Position = TILE_POSITION_7;
        tile7.Control = Control7;
        tile7.Connections.Add(new Connection(1, tile4));
        tile7.Connections.Add(new Connection(8, tile8));
        tile7.Connections.Add(new Connection(1, tile11));

        tile8.Position = TILE_POSITION_8; 
        tile8.Control = Control8;
        tile8.Connections.Add(new Connection(6, tile4));
        tile8.Connections.Add(new Connection(4, tile5));
        tile8.Connections.Add(new Connection(8, tile9));
        tile8.Connections.Add(new Connection(6, tile13));
        tile8.Connections.Add(new Connection(4, tile12));
        tile8.Connections.Add(new Connection(8, tile7));

        tile9.Position = TILE_POSITION_9; 
        tile9.Control = Control9;
        tile9.Connections.Add(new Connection(3, tile5));
        tile9.Connections.Add(new Connection(7, tile6));
        tile9.Connections.Add(new Connection(8, tile10));
        tile9.Connections.Add(new Connection(3, tile14));
        tile9.Connections.Add(new Connection(7, tile13));
        tile9.Connections.Add(new Connection(8, tile8));

        tile10.Position = TILE_POSITION_10;
        tile10.Control = Control10;
        tile10.Connections.Add(new Connection(2, tile6));
        tile10.Connections.Add(new Connection(2, tile15));
        tile10.Connections.Add(new Connection(8, tile9));

        tile11.Position = TILE_POSITION_11; 
        tile11.Control = Control11;
        tile11.Connections.Add(new Connection(1, tile7));
        tile11.Connections.Add(new Connection(9, tile12));

        tile12.Position = TILE_POSITION_12; 
        tile12.Control = Control12;
        tile12.Connections.Add(new Connection(4, tile8));
        tile12.Connections.Add(new Connection(9, tile13));
        tile12.Connections.Add(new Connection(9, tile11));

        tile13.Position = TILE_POSITION_13;
        // Slot 13 starts empty: it gets the shared NullTile object instead of a piece.
        tile13.Control = NullTile;
        tile13.Connections.Add(new Connection(6, tile8));
        tile13.Connections.Add(new Connection(7, tile9));
        tile13.Connections.Add(new Connection(9, tile12));
        tile13.Connections.Add(new Connection(9, tile14));

        tile14.Position = TILE_POSITION_14; 
        tile14.Control = Control14;
        tile14.Connections.Add(new Connection(3, tile9));
        tile14.Connections.Add(new Connection(9, tile13));
        tile14.Connections.Add(new Connection(9, tile15));
        
        tile15.Position = TILE_POSITION_15; 
        tile15.Control = Control15;
        tile15.Connections.Add(new Connection(2, tile10));
        tile15.Connections.Add(new Connection(9, tile14));

        // Adding in this order makes Tiles[i].index equal i, so PuzzleHighlight[i] lines up with
        // Tiles[i].
        Tiles.Add(tile1);
        Tiles.Add(tile2);
        Tiles.Add(tile3);
        Tiles.Add(tile4);
        Tiles.Add(tile5);
        Tiles.Add(tile6);
        Tiles.Add(tile7);
        Tiles.Add(tile8);
        Tiles.Add(tile9);
        Tiles.Add(tile10);
        Tiles.Add(tile11);
        Tiles.Add(tile12);
        Tiles.Add(tile13);
        Tiles.Add(tile14);
        Tiles.Add(tile15);        
    }

    /// <summary>
    /// The puzzle is solved when exactly one real piece remains. The board starts with 14 pieces
    /// and each jump removes one, so a full solution takes 13 jumps.
    /// </summary>
    private bool IsPuzzleSolved() {
        bool result = false;

        result = Tiles.Count(t => t.Control.name != "NullTile") == 1;

        return result;
    }

    public void ResetTiles() {
        Debug.Log("ResetTiles " + Tiles.Count);

        // Clearing and relinking throws away every move made so far and puts each Control back in
        // its starting slot.
        Tiles.Clear();

        LinkTiles();

        // Each real piece in the restored layout is shown again if hidden, told to Remove, and
        // deselected.
        foreach (var tile in Tiles.Where(t => t.Control.name != "NullTile")) {
            if (!tile.Control.activeSelf) {
                tile.Control.SetActive(true);
            }
            tile.Control.GetComponent<UndergroundRoomFrontSecretDoorTileController>().Remove();
            tile.IsSelected = false;
        }
        // Picks up any slot whose control is still inactive after the first loop, such as the
        // NullTile slot, and restores it with a delayed unselect.
        foreach (var tile in Tiles.Where(t => !t.Control.activeSelf)) {
             tile.Control.SetActive(true);
             tile.Control.GetComponent<UndergroundRoomFrontSecretDoorTileController>().UnselectWithDelay();
        }
        
    }

    public void TileAnimate() {
        animationRefCount++;
    }

    public void TileAnimateComplete() {
        animationRefCount--;
    }

    /// <summary>
    /// Handles one tap of a two-tap move. The first tap selects a piece and highlights the
    /// neighbours it could jump. On the second tap, if the two slots are adjacent and the line
    /// continues to an empty slot, the jump is made; otherwise both selections are cancelled. Every
    /// tap ends with a solve check.
    /// </summary>
    public void TileSelected(GameObject tile) {
        GameManager.Instance.HUD.SoundEffects.Play("UndergroundRoomFrontSecretDoor_MovePiece");

        // Read before newlyTappedTile is flagged, so this finds only the tap before the current
        // one.
        Tile previouslyTappedTile = GetPreviouslySelectedTile();
        // Single throws if the shared NullTile is passed in, because several slots can hold it.
        // Only real pieces may report taps.
        Tile newlyTappedTile = Tiles.Single(t => t.Control.name == tile.name);
        newlyTappedTile.IsSelected = true;

        if (previouslyTappedTile != null) {
            // Tapping the selected piece again also ends up in the else branch, because a tile is
            // never its own neighbour. Both Unselect calls then go to the same piece.
            if (previouslyTappedTile.Connections.Any(c => c.ConnectedTile == newlyTappedTile)) {
                Tile moveToTile = GetMoveToTile(previouslyTappedTile, newlyTappedTile);
                // Example: tile4 is selected and tile5 is tapped. Their connection ID is 5, and
                // tile5's other ID-5 neighbour is tile6, so if tile6 is empty the piece from tile4
                // lands there.
                if (moveToTile != null) {
                    previouslyTappedTile.Control.GetComponent<UndergroundRoomFrontSecretDoorTileController>().Remove();
                    newlyTappedTile.Control.GetComponent<UndergroundRoomFrontSecretDoorTileController>().Remove();

                    // The jumping piece's GameObject moves to the landing slot. Both the origin
                    // and the jumped slot now reference NullTile, which leaves one fewer real
                    // piece. The landing slot's IsSelected is not set.
                    moveToTile.Control = previouslyTappedTile.Control;
                    previouslyTappedTile.Control = NullTile;
                    previouslyTappedTile.IsSelected = false;

                    newlyTappedTile.Control = NullTile;
                    newlyTappedTile.IsSelected = false;
                }
                else {
                    previouslyTappedTile.Control.GetComponent<UndergroundRoomFrontSecretDoorTileController>().Unselect();
                    newlyTappedTile.Control.GetComponent<UndergroundRoomFrontSecretDoorTileController>().Unselect();
                }
            }
            else {
                previouslyTappedTile.Control.GetComponent<UndergroundRoomFrontSecretDoorTileController>().Unselect();
                newlyTappedTile.Control.GetComponent<UndergroundRoomFrontSecretDoorTileController>().Unselect();
            }

            // After every second tap, all highlights fade out over 0.2 seconds. Kill first stops
            // any fade still running on each highlight.
            for (int i = 0; i < PuzzleHighlight.Count; i++) {
                    HOTween.Kill(PuzzleHighlight[i]);
                    HOTween.To(PuzzleHighlight[i], 0.2f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
                }
        }
        else {
        // On a first tap, each neighbour whose sprite is exactly white gets its highlight faded
        // fully in when a jump over it is possible, and faded out otherwise. A neighbour whose
        // control is missing, has no tk2dSprite, or is another colour keeps its current highlight.
        for (int i = 0; i < newlyTappedTile.Connections.Count; i++) {
                if (newlyTappedTile.Connections[i].ConnectedTile != null && newlyTappedTile.Connections[i].ConnectedTile.Control != null && newlyTappedTile.Connections[i].ConnectedTile.Control.GetComponent<tk2dSprite>() != null && newlyTappedTile.Connections[i].ConnectedTile.Control.GetComponent<tk2dSprite>().color == Color.white) {
                    Tile moveToTile = GetMoveToTile(newlyTappedTile, newlyTappedTile.Connections[i].ConnectedTile);      
                    HOTween.Kill(PuzzleHighlight[newlyTappedTile.Connections[i].ConnectedTile.index]);
                    HOTween.To(PuzzleHighlight[newlyTappedTile.Connections[i].ConnectedTile.index], 0.2f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, moveToTile == null ? 0f : 1f)));
                }
            }
        }

        // This runs after every tap, including taps that only select or cancel.
        if (IsPuzzleSolved()) { 
            PuzzleComplete(false);
        }
    }

    /// <summary>
    /// Runs when the Lines fade finishes. Lines is hidden either way, but navigation is skipped if
    /// the transition camera is already mid-transition.
    /// </summary>
    private void PuzzleSolvedAnimationComplete() {
        Lines.SetActive(false);

        // A leading slash makes Find search from the hierarchy root rather than under this object.
        TransitionCameraController transitionCamera = transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
        if (!transitionCamera.IsTransitioning) {
            HOScene destinationScene = UndergroundRoomFront.GetComponent<HOScene>();
            NavigationContext navigationContext = new NavigationContext();

            // Only an Embed destination gets an Origin, taken from the current mouse position.
            // Fill and every other scene type leave Origin at its default.
            switch (destinationScene.TypeOfScene) {
            case HOScene.SceneType.Fill:
                break;
            case HOScene.SceneType.Embed:
                navigationContext.Origin = GameManager.Instance.HUD.GetMousePositionAsScreenPosition();
                break;
            default:
                break;
            }

            navigationContext.DestinationScene = destinationScene;
            navigationContext.TransitionType = NavigationContext.NavigationTransition.Fade;
            GameManager.Instance.BeginNavigation(navigationContext);

            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    #region Game Puzzle Grid
    /// <summary>
    /// One board slot: its fixed position, the object now in it (a piece or NullTile), its
    /// neighbours, and whether it holds the current selection. index is the slot's place in Tiles
    /// and in PuzzleHighlight.
    /// </summary>
    private class Tile {
        public Vector3 Position;
        public GameObject Control;
        public List<Connection> Connections = new List<Connection>();
        public bool IsSelected;
        public int index;

        public Tile(int id) {
            index = id;
        }
    }

    /// <summary>
    /// A one-way edge to a neighbouring slot. Edges on the same straight line share an ID, and
    /// GetMoveToTile matches on that ID.
    /// </summary>
    private class Connection {
        public int ID;
        public Tile ConnectedTile;

        public Connection(int id, Tile connectedTile) {
            ID = id;
            ConnectedTile = connectedTile;
        }
    }

    /// <summary>
    /// Returns the empty slot where a piece on previousTile would land by jumping over newTile. It
    /// returns null when the two slots aren't adjacent or no empty slot continues the line. It
    /// takes the ID of the previousTile-to-newTile edge and looks among newTile's edges for one
    /// with that ID that doesn't lead back. Single throws if more than one edge matches.
    /// </summary>
    private Tile GetMoveToTile(Tile previousTile, Tile newTile) {
        Tile moveToTile = null;

        if (previousTile.Connections.Any(c => c.ConnectedTile == newTile)) {
            int connectionId = previousTile.Connections.Single(c => c.ConnectedTile == newTile).ID;
            int connections = newTile.Connections.Where(c => c.ID == connectionId && c.ConnectedTile != previousTile && c.ConnectedTile.Control.name == "NullTile").Count();
            if (connections > 0) {
                moveToTile = newTile.Connections.Single(c => c.ID == connectionId && c.ConnectedTile != previousTile && c.ConnectedTile.Control.name == "NullTile").ConnectedTile;
            }
        }

        return moveToTile;
    }

    /// <summary>
    /// Returns the one selected slot, or null when none is selected. Single throws if two slots are
    /// flagged at once.
    /// </summary>
    private Tile GetPreviouslySelectedTile() {
        Tile result = null;

        if (Tiles.Where(t => t.IsSelected == (true)).Count() > 0) {
            result = Tiles.Single(t => t.IsSelected == (true));
        }

        return result;
    }

    /// <summary>
    /// Clears the slot's selection flag and fades every highlight out over 0.2 seconds. Passing the
    /// shared NullTile makes Single throw once several slots hold it.
    /// </summary>
    public void TileUnselected(GameObject tile) {
        Tiles.Single(t => t.Control.name == tile.name).IsSelected = false;
        
        for (int i = 0; i < PuzzleHighlight.Count; i++) {
                    HOTween.Kill(PuzzleHighlight[i]);
                    HOTween.To(PuzzleHighlight[i], 0.2f, new TweenParms().Prop("color", new Color(1f, 1f, 1f, 0f)));
                }
    }

    public bool IsTileSelected(GameObject tile) {
        return Tiles.Single(t => t.Control.name == tile.name).IsSelected;
    }
    #endregion

    /// <summary>
    /// If completions have outnumbered starts, the counter goes negative; this logs an error and
    /// still returns false.
    /// </summary>
    public bool IsCommittingAnimation {
        get {
            if (animationRefCount < 0) {
                Debug.LogError("animationRefCount < 0: " + animationRefCount);
            }
            return animationRefCount > 0;
        }
    }

    /// <summary>
    /// Returns the board position of the slot holding this exact object, matched by reference
    /// rather than by name, or Vector3.zero if no slot holds it. Passing NullTile makes Single
    /// throw once several slots share it.
    /// </summary>
    public Vector3 TileRemoveComplete(GameObject tile) {
        Vector3 result = Vector3.zero;

        if (Tiles.Any(t => t.Control == tile)) {
            result = Tiles.Single(t => t.Control == tile).Position;
        }

        return result;
    }
}
