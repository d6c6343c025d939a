using UnityEngine;

public class ExtrasRoomGamesYachtCloseController : MonoBehaviour
{
	public GameObject ExtrasRoomGames;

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
	
	public void OnMouseUpAsButton()
	{
		//Reset back to default cursor
		GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		
		ExtrasRoomGames.SetActive(true);
		this.gameObject.transform.parent.gameObject.SetActive(false);
	}
}
