using UnityEngine;

public class TitleScreenExtrasNavToMusic : MonoBehaviour
{
		public GameObject ExtrasRoomMusic;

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

				ExtrasRoomMusic.SetActive(true);
				this.gameObject.transform.parent.gameObject.SetActive(false);
		}
}
