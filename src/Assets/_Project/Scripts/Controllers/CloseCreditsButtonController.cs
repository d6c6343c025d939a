/*
 * Hides the object this component sits on whenever CloseCredits is called.
 */
using UnityEngine;

public class CloseCreditsButtonController : MonoBehaviour
{

	void Start()
	{
				
	}

	void Update()
	{
		
	}

	public void CloseCredits()
	{
		this.gameObject.SetActive(false);
	}
}
