/*
 * Animates one die in the Yacht dice game. Roll starts a sequence of roll frames, and Update steps
 * through them for several passes with random delays, then picks a value from 1 to 6 and shows its
 * face. Clicking a rolled die locks it and hands it to YachtSceneController.HoldDie; ReturnDie
 * shows it again. The collider is off while the die rolls or is held, so clicks only reach a
 * settled die.
 */
using UnityEngine;
using System;

public class YachtDieController : MonoBehaviour {
	public GameObject[] DieFaces;
	public GameObject[] RollFrames;
	public int RollLoopCount;
	public float RollStepTimeLow;
	public float RollStepTimeHigh;
	
	private int dieValue;
	
	private float elapsedTime;
	private int activeFrame;
	private bool isPlaying;
	private int[] rollFrameOrder;
	private int rollLoopStep;
	private float rollStepTime;
	private bool isLocked;
	
	private YachtSceneController sceneController;
	
	// Use this for initialization
	void Start () {
		sceneController = this.gameObject.transform.parent.FindChild("Background").gameObject.GetComponent<YachtSceneController>();
	} //end Start
	
	// Update is called once per frame
	void Update () {
		if(isPlaying) {
			int frameCount = RollFrames.Length;
			int frame = activeFrame + 1;
			// The wait grows with the frame index because elapsedTime resets at each step. If
			// rollStepTime stayed 0.1, frame 1 would wait 0.1 s, frame 2 0.2 s and frame 3 0.3 s.
			float nextTime = (float)frame * rollStepTime;
			
			if(frameCount > frame) {
				elapsedTime += Time.deltaTime;
				if(elapsedTime > nextTime) {
					elapsedTime = 0.0f;
					rollStepTime = RandomizeRollStepTime();
					RollFrames[rollFrameOrder[activeFrame]].SetActive(false);
					activeFrame = frame;
					RollFrames[rollFrameOrder[activeFrame]].SetActive(true);
				} //end if
			} else if(rollLoopStep <= RollLoopCount) {
				RollFrames[rollFrameOrder[activeFrame]].SetActive(false);
				rollLoopStep++;
				activeFrame = 0;
				elapsedTime = 0.0f;
				rollFrameOrder = RandomizeRollFrames();
				RollFrames[rollFrameOrder[activeFrame]].SetActive(true);
			} else {
				// The integer Range excludes its max, so the value is 1 to 6, which indexes
				// DieFaces 0 to 5.
				dieValue = UnityEngine.Random.Range(1,7);
				RollFrames[rollFrameOrder[activeFrame]].SetActive(false);
				DieFaces[dieValue-1].SetActive(true);
				this.collider.enabled = true;
				isPlaying = false;
			} //end if
		} //end if
	} //end Update
	
	public void Roll() {
		//hide the die face
		if(dieValue > 0) {
			DieFaces[dieValue-1].SetActive(false);
		}
		
		elapsedTime = 0.0f;
		activeFrame = 0;
		rollLoopStep = 0;
		rollFrameOrder = RandomizeRollFrames();
		RollFrames[rollFrameOrder[activeFrame]].SetActive(true);
		this.collider.enabled = false;
		isPlaying = true;
	}
	
	private float RandomizeRollStepTime() {
		return UnityEngine.Random.Range(RollStepTimeLow, RollStepTimeHigh);
	}
	
	private int[] RandomizeRollFrames() {
		int[] names = {0, 1, 2, 3};
		return names;
	} //end RandomizeRollFrames
	
	void OnMouseEnter() {
		if(dieValue > 0) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	void OnMouseExit() {
		if(dieValue > 0) {
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	void OnMouseUpAsButton() {
		if(dieValue > 0) {
			isLocked = true;
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			sceneController.HoldDie(this, dieValue, DieFaces[dieValue-1].GetComponent<tk2dSprite>().spriteId);
			DieFaces[dieValue-1].SetActive(false);
			this.collider.enabled = false;
		}
	}
	
	public void ReturnDie() {
		isLocked = false;
		DieFaces[dieValue-1].SetActive(true);
		this.collider.enabled = true;
	}
	
	public void Reset() {
		this.collider.enabled = true;
		for(int i=0; i < DieFaces.Length; i++) {
			DieFaces[i].SetActive(false);
		} //end for
		
		for(int i=0; i < RollFrames.Length; i++) {
			RollFrames[i].SetActive(false);
		} //end for
	} //end Reset
	
	public bool IsLocked {
		get {
			return isLocked;
		}
		set {
			isLocked = value;
		}
	} //end IsLocked
}
