/*
 * Drives one piece of the restaurant map jigsaw. InitPuzzle scatters the piece and, above Easy,
 * rotates it. Pressing brings it to the reserved depth, dragging moves it once past a small
 * threshold, and a click without a drag turns it a quarter turn. On release the piece snaps to
 * SolutionPosition when the scene controller's dependency check passes and its position and
 * rotation are close enough; it then reports completion to the scene controller.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class RestaurantPuzzlePieceController : MonoBehaviour {
	
	/// <summary>
	/// Allowed error in local units for x and y, and also the bound for the scaled rotation check
	/// in IsInPlace.
	/// </summary>
	private const float SOLUTION_TOLERANCE = 20;
	
	private bool didDrag;
	private Vector3 oldPos = Vector3.zero;
	public GameObject SceneController;
	
	public Vector3 SolutionPosition;
	
	private bool isComplete;
	
	private float rotateByDifficulty;
	
	// Use this for initialization
	void Start () {

	}
	   
    public bool IsComplete {
        get { return isComplete; }
    }
	
	public void InitPuzzle(Rect area) {
		Debug.Log ("RestaurantPuzzlePieceController: InitPuzzle: " + gameObject.name);
		// Position is truncated to whole units. With Rect(-150, 150, 300, 300), both x and y fall
		// between -150 and 150.
		gameObject.transform.localPosition = new Vector3((int)Random.Range(area.x, area.x + area.width), (int)Random.Range(area.y - area.height, area.y), gameObject.transform.localPosition.z);
		GetComponent<tk2dSprite>().color = Color.white;
		
		switch (GameManager.Instance.State.DifficultyLevel) {
			case (int)DifficultyLevel.Easy:
				rotateByDifficulty = 0;
				break;
			case (int)DifficultyLevel.Normal:
				rotateByDifficulty = 2;
				break;
			case (int)DifficultyLevel.Hard:
				rotateByDifficulty = 4;
				break;
		}
		
		// The floor of a float in [0, rotateByDifficulty] gives the number of quarter turns, added
		// to the current rotation. Normal mostly gives 0 or 90 degrees and Hard 0 to 270; Easy
		// gives none.
		gameObject.transform.Rotate(Vector3.back, Mathf.Floor(Random.Range(0.0f, rotateByDifficulty))*90.0f);
		ReOrder();
	
		GetComponent<tk2dSprite>().color = Color.white;
	}
	
	private bool IsInPlace() {
		bool b = false;	
		Vector3 diff = gameObject.transform.localPosition - SolutionPosition;
		if (diff.x > -SOLUTION_TOLERANCE && diff.x < SOLUTION_TOLERANCE) {
			if (diff.y > -SOLUTION_TOLERANCE && diff.y < SOLUTION_TOLERANCE) {
				// Checks the quaternion z component scaled by 360. An unrotated piece gives 0 and
				// passes; a quarter turn gives about 0.707 × 360 ≈ 254.6 and fails.
				if (gameObject.transform.localRotation.z*360.0f > -SOLUTION_TOLERANCE) {
					if (gameObject.transform.localRotation.z*360.0f < SOLUTION_TOLERANCE) {
						b = true;
					}
				}
			}
		}
		
		return b;
	}
	
	void OnMouseEnter() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			
		}
	}
	
    void OnMouseExit() {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
			
		}
    }
	
	/// <summary>
	/// When this piece's z is above 0.1, it takes z 0.1 and every piece with a lower z gets 0.01
	/// added, keeping their relative order. Example: for z values 0.1, 0.11 and 0.12 with the last
	/// one pressed, the result is 0.11, 0.12 and 0.1.
	/// </summary>
	void ReOrder() {
		Vector3 myPos = gameObject.GetComponent<tk2dSprite>().transform.localPosition;
		if (myPos.z > 0.1f) {
			List<GameObject> l = SceneController.GetComponent<RestaurantPuzzleSceneController>().PuzzlePieces.OrderBy(p => p.transform.localPosition.z).ToList();
			int mine = l.IndexOf(gameObject);
			for (int i = 0; i < mine; i++) {
				l[i].transform.localPosition += new Vector3(0,0,0.01f);
			}
			myPos.z = 0.1f;
			gameObject.GetComponent<tk2dSprite>().transform.localPosition = myPos;
		}
	}
    void OnMouseDown() {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
			didDrag = false;
            oldPos = Input.mousePosition;
			
			ReOrder();
		}
	}

	void OnMouseOver() {
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			
		}
	}
	
	float PosNegAngle(Vector3 a1, Vector3 a2, Vector3 n) {
		float angle = Vector3.Angle(a1, a2);
		float sign = Mathf.Sign(Vector3.Dot(n, Vector3.Cross(a1, a2)));
		return angle * sign;
	}
	
    void OnMouseDrag() {
        if (!GameManager.Instance.HUD.IsInputOverGUI) {
            Vector3 newPos = Input.mousePosition;
			Vector3 diff = newPos - oldPos;
			
			if (!didDrag) {
				// Movement under 3 pixels from the press point still counts as a click, which lets
				// OnMouseUpAsButton rotate the piece.
				if (diff.magnitude >= 3) {
					didDrag = true;
				}
			} else {
				Vector3 newDiff = gameObject.GetComponent<tk2dSprite>().transform.localPosition + diff;
				
				// A step that would leave the ±350 by ±262.5 area is dropped, but oldPos still
				// advances, so that movement is lost rather than replayed.
				if (newDiff.y > -262.5 && newDiff.y < 262.5 &&
				    newDiff.x > -350 && newDiff.x < 350) {
				    
					gameObject.GetComponent<tk2dSprite>().transform.localPosition = newDiff;
				}
				
				oldPos = newPos;
			}
        }
 	}
	
	private void OnMouseUp() {
		Debug.Log("RestaurantPuzzlePieceController: OnMouseUp: " + didDrag.ToString());
		if (!GameManager.Instance.HUD.IsInputOverGUI) {
			GameManager.Instance.HUD.SoundEffects.Play("RestaurantPuzzle_PiecePlaced");
			if (SceneController.GetComponent<RestaurantPuzzleSceneController>().IsDependencyInPlace(gameObject)) {
				if (IsInPlace()) {
					gameObject.transform.localPosition = SolutionPosition + new Vector3(0,0,0.5f);
					gameObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
					// Disabling the collider ends interaction with the piece and is what
					// IsDependencyInPlace reads as placed.
					gameObject.collider.enabled = false;
					Complete();
				}
			}
			
		}
		
		
    }
	
	private void OnMouseUpAsButton() {
		Debug.Log("RestaurantPuzzlePieceController: OnMouseUpAsButton: " + didDrag.ToString());
		// Rotation needs a release with no drag and a difficulty above Easy.
		if (!GameManager.Instance.HUD.IsInputOverGUI && !didDrag && GameManager.Instance.State.DifficultyLevel > (int)DifficultyLevel.Easy) {
			GameManager.Instance.HUD.SoundEffects.Play("RestaurantPuzzle_PieceRotated");
			gameObject.transform.Rotate(0,0,90.0f);
		}
	}
	
	void Complete() {
		isComplete = true;
		SceneController.GetComponent<RestaurantPuzzleSceneController>().PuzzlePiecePlaced(gameObject);
	}
}
