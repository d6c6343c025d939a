using UnityEngine;

public class TitleScreenExtrasNavToTrophyCase : MonoBehaviour
{
		public GameObject ExtrasRoomTrophyCase;

		void Start ()
		{
				
		}


		void Update ()
		{
	
		}

		void OnMouseEnter()
		{
				//Swap to our new cursor
				GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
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

				ExtrasRoomTrophyCase.SetActive(true);
				this.gameObject.transform.parent.gameObject.SetActive(false);
		}
}
