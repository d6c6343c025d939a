/*
 * Works as a hover-tinted button that shows the yacht game and hides the room holding this button.
 */
using UnityEngine;

public class ExtrasRoomGamesYachtPlayController : MonoBehaviour
{
		public GameObject YachtGame;

		void Start ()
		{
	
		}
	
		void Update ()
		{
	
		}

		void OnMouseEnter()
		{
				this.gameObject.GetComponent<tk2dSprite>().color = Color.red;
		}
	
		void OnMouseExit()
		{
				this.gameObject.GetComponent<tk2dSprite>().color = Color.white;
		}
		
		void OnMouseUpAsButton()
		{
				// The colour is reset to white first, so the sprite is not left red when this room
				// is shown again.
				this.gameObject.GetComponent<tk2dSprite>().color = Color.white;
				YachtGame.SetActive(true);
				this.gameObject.transform.parent.gameObject.SetActive(false);
		}
}
