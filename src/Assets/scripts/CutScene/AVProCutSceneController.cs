/*
 * Plays a full cut-scene movie through an AVProWindowsMediaMovie component, shows timed script
 * elements on the HUD movie frame, and moves on when the movie ends. Play starts DelayPlay, which
 * shows the movie frame, waits 1.5 seconds, loads the movie, sets the frame cap and starts
 * playback. Update then polls the movie each frame, removes the mask once playback has advanced,
 * and feeds script elements in order. Reaching FrameCap or the end, or calling Skip, leads to
 * CutSceneComplete, which either loads the next level when the parent HOScene is ending or
 * navigates to DestinationScene with a fade from black.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class AVProCutSceneController : MonoBehaviour {
	public GameObject CutScene;
	public List<MovieFrameController.ScriptElement> ScriptElements;
	public GameObject DestinationScene;
	public GameObject CutSceneMask;
	/// <summary>
	/// Frame at which playback counts as finished; -1 means DelayPlay replaces it with the movie's
	/// full frame count.
	/// </summary>
	public int FrameCap = -1;
	
	private TransitionCameraController TransitionCamera;
	/// <summary>
	/// Index of the next script element to show; only this one element is checked on each frame, so
	/// elements are consumed in list order.
	/// </summary>
	private int ScriptPosition = 0;
	private float PlayheadPosition = 0;
	private bool isPlaybackStarted;
	private bool isPaused;
		
	// Use this for initialization
	void Start () {
		TransitionCamera = gameObject.transform.Find("/TransitionCamera").GetComponent<TransitionCameraController>();
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			if(!isPaused) {
				isPaused = true;
				CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Pause();
			}
		} else {
			if(isPaused) {
				isPaused = false;
				CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Play();
			}
		}
	}
		
	// Update is called once per frame
	void Update () {
		// Play is called on every frame while a movie instance exists, so the pause check below
		// pauses it again while the application is paused.
		if( CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance != null) {
			CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Play();
			isPlaybackStarted = true;
		}
		
		if(isPlaybackStarted == true) {
			try {
				if(isPaused) {
					CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Pause();
				}
				
				// Example: with FrameCap at 300, reaching display frame 300 ends the scene even if
				// the movie itself runs longer.
				if(CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.IsFinishedPlaying || CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.DisplayFrame >= FrameCap) {
					Debug.Log("AVProCutSceneController: Ended");
					isPlaybackStarted = false;
					CutSceneComplete();
				} else {
					PlayheadPosition = CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.PositionSeconds;
					if(CutSceneMask.activeSelf && PlayheadPosition > 0) {
						Debug.Log("Removing mask - position: " + PlayheadPosition);
						CutSceneMask.SetActive(false);
					}
					if(ScriptPosition < ScriptElements.Count) {
						// The element shows only while the playhead is in [TimeOffset, TimeOffset
						// + Duration); e.g. offset 2 and duration 3 match a playhead from 2.0 up
						// to just under 5.0. ScriptPosition advances only on a match, so later
						// elements wait until this one has been shown.
						if(ScriptElements[ScriptPosition].TimeOffset <= PlayheadPosition && PlayheadPosition < ScriptElements[ScriptPosition].TimeOffset + ScriptElements[ScriptPosition].Duration) {
							GameManager.Instance.HUD.MovieFramePanel.GetComponent<MovieFrameController>().ShowScriptElement(ScriptElements[ScriptPosition]);
							ScriptPosition += 1;
						}
					}
				}
			} catch {
				Debug.Log("AVProCutSceneController: Update: Exception");
			}
		}
	}
	
	private void CutSceneComplete() {
		CutScene.GetComponent<AVProWindowsMediaMovie>().UnloadMovie();
		GameManager.Instance.HUD.HideMovieFrame();
		
		GameManager.Instance.HUD.SoundEffects.ResumeBackgroundMusic();
		
		bool isLevelEnding = gameObject.transform.parent.GetComponent<HOScene>().IsLevelEnding;
		if(isLevelEnding) {
			// Kill all the tweens first (to clear up the skipped transition)
			HOTween.Kill();
			
			// Levels below 16 advance by one and are saved; otherwise ActiveLevel wraps to 0
			// without saving, e.g. 16 becomes 0.
			if(GameManager.Instance.State.ActiveLevel < 16) {
				GameManager.Instance.State.ActiveLevel++;
				GameManager.Instance.SaveGame();
			} else {
				GameManager.Instance.State.ActiveLevel = 0;
			}
			
			GameManager.Instance.LoadLevel(GameManager.Instance.State.ActiveLevel);
		} else {
			Debug.Log("CutSceneComplete: Transitioning: " + TransitionCamera.IsTransitioning);
			// Navigation starts only when no transition is already running.
			if(!TransitionCamera.IsTransitioning) {
				HOScene destinationScene = DestinationScene.GetComponent<HOScene>();
				NavigationContext navigationContext = new NavigationContext();
				navigationContext.DestinationScene = destinationScene;
				navigationContext.TransitionType = NavigationContext.NavigationTransition.FadeFromBlack;
				GameManager.Instance.BeginNavigation(navigationContext);
			}
		}
	}
	
	IEnumerator DelayPlay() {
		// Animate transition
		GameManager.Instance.HUD.ShowMovieFrame(gameObject);
		yield return new WaitForSeconds(1.5f);
		
		// Start video
		bool retVal = CutScene.GetComponent<AVProWindowsMediaMovie>().LoadMovie(false);
		Debug.Log("AVProCutSceneController: LoadMovie: " + retVal);

		// Capture total frames
		if(FrameCap == -1) {
			// Only an unset cap is replaced, so a cap set in the inspector ends the movie early.
			FrameCap = (int)CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.DurationFrames;
		}
		
		CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Volume = GameManager.Instance.State.VolumeDialog;
		GameManager.Instance.HUD.SoundEffects.StopBackgroundMusic();
		CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Play();
		isPlaybackStarted = true;
	}
	
	public void Play() {
		Debug.Log("AVProCutSceneController: Play");
		if( CutScene.GetComponent<AVProWindowsMediaMovie>().MovieInstance == null) {
			StartCoroutine(DelayPlay());
		} else {
			Debug.LogError("MovieInstance already present for " + gameObject.transform.parent.gameObject.GetComponent<HOScene>().SceneName);
		}
	}
	
	public void Skip() {
		Stop();
	}
	
	private void Stop() {
		isPlaybackStarted = false;
		CutSceneComplete();
	}
	
	/// <summary>
	/// Turns the mask on before playback so that it covers the frame until Update sees the playhead
	/// move past zero.
	/// </summary>
	private void Navigate() {
		CutSceneMask.SetActive(true);
		Play();
	}

	private void HiddenObjectsFound() {
	}
}
