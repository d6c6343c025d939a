using System.Linq;
using UnityEngine;
using Xunit;

// J28 to J31 and the catapult: the Egyptian puzzles, solved through their pieces and skipped through the HUD.
public class PuzzlesEgyptTests : PuzzleSceneTest
{
    const string Gate = "FillScenes/GatePuzzle/Background";

    void StartGate(int difficulty)
    {
        StartPuzzle("GatePuzzle", difficulty,
            new[] { Gate + " | GatePuzzleController", Gate + "/Image1 | | inactive", Gate + "/Image2 | | inactive", Gate + "/Image3 | | inactive" }
                .Concat(Lines(8, i => Gate + "/Piece" + i + " | CircleCollider2D, GatePuzzlePiece")),
            new[] { Gate + ":GatePuzzleController.pieces = " + string.Join(", ", Lines(8, i => Gate + "/Piece" + i)),
                    Gate + ":GatePuzzleController.image1 = " + Gate + "/Image1", Gate + ":GatePuzzleController.image2 = " + Gate + "/Image2",
                    Gate + ":GatePuzzleController.image3 = " + Gate + "/Image3" }
                .Concat(Lines(8, i => Gate + "/Piece" + i + ":GatePuzzlePiece.controller = " + Gate))
                .Concat(Lines(8, i => Gate + "/Piece" + i + ":GatePuzzlePiece.dial = " + (i / 2 + 1))),
            "StoneTurn");
    }

    // The Oasis scene leaves both stone arcs placed in the gate
    void PlaceGatePieces()
    {
        State.GatePiece1PlacedInPuzzle = State.GatePiece2PlacedInPuzzle = true;
        EngineDriver.RunSeconds(1.5f);
    }

    [Fact]
    public void GatePuzzleSolvedByTurningEachDialHome()
    {
        StartGate(1);
        Assert.Equal(6, State.GatePuzzlePieceRotations.Count(r => r != 0)); // Normal: 1 * 2 + 4 pieces turned
        PlaceGatePieces();
        Assert.True(State.ActiveScene.GetComponent<HOScene>().IsPuzzle);

        for (int i = 0; i < 8; i++)
            for (int turns = State.GatePuzzlePieceRotations[i] / 90; turns > 0; turns--)
            {
                EngineDriver.Click(Find(Gate + "/Piece" + i));
                EngineDriver.RunSeconds(0.6f);
            }
        Assert.True(Find(Gate + "/Image1").activeSelf && Find(Gate + "/Image3").activeSelf);
        EngineDriver.RunSeconds(2.5f);
        Assert.True(State.GatePuzzleCompleted);
        Assert.Equal(1, State.PuzzlesCompleted);
        Assert.Equal(2, State.TaskData[26]);
    }

    [Fact]
    public void GatePuzzleSkipped()
    {
        StartGate(0);
        PlaceGatePieces();
        SkipWhenFilled();
        Assert.True(State.GatePuzzleCompleted);
        Assert.Equal(0, State.PuzzlesCompleted);
    }
}
