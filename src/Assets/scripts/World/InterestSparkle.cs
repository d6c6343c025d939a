/*
 * On Easy difficulty, repeatedly fades a sprite in and out. It stops for good when clicked, when
 * its linked scene has been visited, or when every named GameState flag is true.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;
using Holoville.HOTween;

[RequireComponent (typeof (SpriteRenderer))]
public class InterestSparkle : MonoBehaviour
{
	[SerializeField]
	private HOScene scene;
	[SerializeField]
	private List<string> trueStatesForDisable = new List<string>();

	void Start()
	{
		// Starts fully transparent, so the tweens only raise alpha from here.
		GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0);
		CheckState();
		if (GameManager.Instance.State.DifficultyLevel != (int)DifficultyLevel.Easy)
		{
			this.enabled = false;
		}
		else
		{
			// If CheckState already disabled the component, SparkleComplete sees it disabled and
			// starts no tween.
			SparkleComplete();
		}
	}

	void SparkleComplete()
	{
		// Each cycle waits 5 to 15 seconds, fades to white and back over two one-second yoyo
		// loops, then chains the next cycle from OnComplete.
		if (this.enabled)
			HOTween.To(GetComponent<SpriteRenderer>(), 1f,new TweenParms().
			           Prop("color",Color.white).Loops(2,LoopType.Yoyo).Delay(UnityEngine.Random.Range(5f,15f)).
			           OnComplete(SparkleComplete));
	}

	private void CheckState()
	{
		if (trueStatesForDisable.Count > 0) //assume none if none are there
		{
			bool allTrue = true;
			for (int i = 0; i < trueStatesForDisable.Count; i++)
			{
				
				// Each listed name must be a public bool field of GameState.
				FieldInfo fi = typeof(GameState).GetField(trueStatesForDisable[i]);
				if (!(bool)fi.GetValue(GameManager.Instance.State))
				{
					allTrue = false;
					break;
				}
			}
			if (allTrue)
			{
				DisableSparkle();
			}
		}
	}

	void Update()
	{
		GetComponent<SpriteRenderer>().enabled = GetComponentInParent<HOScene>().AreAllObjectsFound && GameManager.Instance.HUD.IsInputAllowed();
		if (scene!=null)
		{
			if (scene.HasBeenVisited)
			{
				DisableSparkle();
			}
		}
		else //no scene is set, simply check the checkers
		{
			CheckState();
		}
	}

	private void DisableSparkle() 
	{
		// Killing the tween also ends the OnComplete chain.
		HOTween.Kill(GetComponent<SpriteRenderer>());
		GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0);
		this.enabled = false;
	}

	void OnMouseUpAsButton()
	{
		DisableSparkle();
	}
	
}
