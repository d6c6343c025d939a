/*
 * Plays a character's speech video when the player clicks this sprite, and shows a speech cursor
 * while the pointer is over it. Start hooks the video's start and end callbacks and hides the
 * video object. A click shows the video and plays it. The start callback makes this sprite fully
 * transparent, and the end callback deactivates this whole object so it cannot be clicked again.
 */
using System;
using UnityEngine;

public class CaveEntranceThomasController : MonoBehaviour
{
public GameObject ThomasSpeech;

private bool isCutscenePlaying;

private void Start()
{
	this.ThomasSpeech.GetComponent<AlphaVideoObject>().VideoStarted = new Action<AlphaVideoObject>(this.ThomasSpeechVideoStarted);
	this.ThomasSpeech.GetComponent<AlphaVideoObject>().VideoEnded = new Action<AlphaVideoObject>(this.ThomasSpeechVideoEnded);
	this.ThomasSpeech.SetActive(false);
}

private void Update()
{
}

private void ThomasSpeechVideoStarted(AlphaVideoObject a)
{
	this.isCutscenePlaying = true;
	base.gameObject.GetComponent<tk2dSprite>().color = Color.clear;
}

private void ThomasSpeechVideoEnded(AlphaVideoObject a)
{
	this.isCutscenePlaying = false;
	base.gameObject.SetActive(false);
}

private void OnMouseEnter()
{
	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Speech);
}

private void OnMouseExit()
{
	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
}

private void OnMouseUpAsButton()
{
	GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
	this.ThomasSpeech.SetActive(true);
	this.ThomasSpeech.GetComponent<AlphaVideoObject>().Play();
}
}
