using UnityEngine;

public class TitleScreenExtrasNavToRightWall : MonoBehaviour
{
		public GameObject ExtrasRoomRightWall;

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

				ExtrasRoomRightWall.SetActive(true);
				this.gameObject.transform.parent.gameObject.SetActive(false);
		}
}
