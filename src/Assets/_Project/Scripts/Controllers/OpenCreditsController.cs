/*
 * Toggles the credits view. A click opens the credits panel, swaps which collider is live, hides
 * the extras room navigation and plays MainTheme. CloseCredits, which CreditsController also
 * calls, stops the background music and undoes each of those steps.
 */
using UnityEngine;

public class OpenCreditsController : MonoBehaviour
{
		public GameObject CreditsPanel;
		public BoxCollider OpenCollider;
		public BoxCollider CloseCollider;
		public GameObject ExtrasRoomNav;

		void Start()
		{
				
		}


		void Update()
		{
	
		}

		void OnMouseEnter()
		{
				// The hover cursor follows the panel state: a down arrow while the credits are
				// open, a magnifier while they are closed.
				if(CreditsPanel.activeSelf)
				{
						//Swap to our new cursor
						GameManager.Instance.SetActiveCursor(GameManager.CursorType.NavigationDown);
				}	
				else
				{
						//Swap to our new cursor
						GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
				}		
		}

		void OnMouseExit()
		{
				//Reset back to default cursor
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}


		void OnMouseUpAsButton()
		{
				//Reset back to default cursor
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
				OpenCredits();
		}

		public void OpenCredits()
		{
                GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().Stop("MainTheme");
                GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().PlayBackgroundMusic("MainTheme");
				CreditsPanel.SetActive(true);
				// Only one of the two colliders is enabled at a time, so the open and close click
				// areas trade places.
				OpenCollider.enabled = false;
				CloseCollider.enabled = true;
				ExtrasRoomNav.SetActive(false);
		}

		public void CloseCredits()
		{
                GameObject.Find("SoundEffects").GetComponent<SoundEffectsController>().StopBackgroundMusic();
				CreditsPanel.SetActive(false);
				OpenCollider.enabled = true;
				CloseCollider.enabled = false;
				ExtrasRoomNav.SetActive(true);
		}
}
