using UnityEngine;

public class TitleScreenExtrasNavToExtras : MonoBehaviour
{
	public GameObject ExtrasRoom;

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	void OnMouseEnter()
	{
		//Swap to our new cursor
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.NavigationDown);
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

		ExtrasRoom.SetActive(true);
		ExtrasRoom.GetComponentInChildren<TitleScreenExtrasRoomController>().Navigate();
		this.gameObject.transform.parent.gameObject.SetActive(false);
	}
}
