/*
 * Plays a video on this object's own renderer, keeps it hidden until it starts, deactivates it
 * when it ends, and reports both events through VideoStarted and VideoEnded. Play runs DelayPlay,
 * which blocks HUD input, shows the movie frame, waits 1.5 seconds, stops the music, starts the
 * movie and pushes the object 100 units along z. Update then feeds script elements in time order
 * and, once the playhead passes StartBufferTime, pulls the object back and raises VideoStarted.
 * CutSceneComplete unloads the movie, restores input and music, raises VideoEnded and deactivates
 * the object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AlphaVideoObject : MonoBehaviour {
	public List<MovieFrameController.ScriptElement> ScriptElements;
	public int FrameCap = -1;
	/// <summary>
	/// Seconds of playback before the video counts as started; at 0.5, the first frame whose
	/// position exceeds 0.5 moves the object back and fires VideoStarted.
	/// </summary>
	public float StartBufferTime = 0.5f;
	
	public Action<AlphaVideoObject> VideoStarted;
	public Action<AlphaVideoObject> VideoEnded;
	
	private int ScriptPosition = 0;
	private float PlayheadPosition = 0;
	private bool isPlaybackStarted;
	private bool isPlaying;
	private Vector3 originalPosition;
	private bool isPaused;
		
	// Use this for initialization
	void Start () {
		originalPosition = gameObject.transform.localPosition;
		renderer.enabled = false;
	}
	
	void OnApplicationPause(bool pauseStatus) {
		if (pauseStatus) {
			if(!isPaused) {
				isPaused = true;
				gameObject.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Pause();
			}
		} else {
			if(isPaused) {
				isPaused = false;
				gameObject.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Play();
			}
		}
	}
		
	// Update is called once per frame
	void Update () {
		if(isPlaybackStarted == true) {
			try {
				if(gameObject.GetComponent<AVProWindowsMediaMovie>().MovieInstance.IsFinishedPlaying ||
					gameObject.GetComponent<AVProWindowsMediaMovie>().MovieInstance.DisplayFrame >= FrameCap) {
					Debug.Log("AlphaVideoObject: Ended");
					isPlaybackStarted = false;
					CutSceneComplete();
				} else {
					PlayheadPosition = gameObject.GetComponent<AVProWindowsMediaMovie>().MovieInstance.PositionSeconds;
					if(ScriptPosition < ScriptElements.Count) {
						if(ScriptElements[ScriptPosition].TimeOffset <= PlayheadPosition && PlayheadPosition < ScriptElements[ScriptPosition].TimeOffset + ScriptElements[ScriptPosition].Duration) {
							GameManager.Instance.HUD.MovieFramePanel.GetComponent<MovieFrameController>().ShowScriptElement(ScriptElements[ScriptPosition]);
							ScriptPosition += 1;
						}
					}
					// isPlaying makes this step happen only once per playback.
					if(PlayheadPosition > StartBufferTime && !isPlaying) {
						isPlaying = true;
						gameObject.transform.localPosition -= new Vector3(0,0,100);
						OnVideoStarted();
					}
				}
			} catch {
				Debug.Log("AlphaVideoObject: Update: Exception");
			}
		}
	}
	
	private void OnVideoStarted() {
		if(VideoStarted != null) {
			VideoStarted(this);
		}
	}
	
	private void OnVideoEnded() {
		// Reopens the HUD input that DelayPlay blocked, before any listener hears of the end.
		GameManager.Instance.HUD.AllowInput();
		if(VideoEnded != null) {
			VideoEnded(this);
		}
	}
	
	public bool IsPlaying {
		get {
			return isPlaying;
		}
	}
	
	private void CutSceneComplete() {
		gameObject.GetComponent<AVProWindowsMediaMovie>().UnloadMovie();
		GameManager.Instance.HUD.HideMovieFrame();
		// Undoes the z push from DelayPlay when playback ended before the buffer time moved the
		// object back, so the 100-unit offset is removed exactly once.
		if(!isPlaying && renderer.enabled) {
			gameObject.transform.localPosition -= new Vector3(0,0,100);
		}
		isPlaying = false;
		OnVideoEnded();
		
		renderer.enabled = false;
		
		GameManager.Instance.HUD.SoundEffects.ResumeBackgroundMusic();
		
		// Deactivating the object stops its Update and hides it until something activates it
		// again.
		gameObject.SetActive(false);
	}
	
	IEnumerator DelayPlay() {
		GameManager.Instance.HUD.BlockInput();
		
		// Animate transition
		GameManager.Instance.HUD.ShowMovieFrame(gameObject);
		yield return new WaitForSeconds(1.5f);
		
		GameManager.Instance.HUD.SoundEffects.StopBackgroundMusic();
		
		// Start video
		bool retVal = gameObject.GetComponent<AVProWindowsMediaMovie>().LoadMovie(false);
		Debug.Log("AlphaVideoObject: LoadMovie: " + retVal);
		// Resetting the index lets a replay show its script elements from the start.
		ScriptPosition = 0;
		gameObject.transform.localPosition += new Vector3(0,0,100);
		renderer.enabled = true;
	
		gameObject.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Volume = GameManager.Instance.State.VolumeDialog;
		gameObject.GetComponent<AVProWindowsMediaMovie>().MovieInstance.Play();
		
		if(FrameCap == -1) {
			FrameCap = (int) gameObject.GetComponent<AVProWindowsMediaMovie>().MovieInstance.DurationFrames;
		}
		
		isPlaybackStarted = true;
		isPlaying = false;
	}
	
	public void Play() {
		Debug.Log("AlphaVideoObject: Play");
		if( gameObject.GetComponent<AVProWindowsMediaMovie>().MovieInstance == null) {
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
}
