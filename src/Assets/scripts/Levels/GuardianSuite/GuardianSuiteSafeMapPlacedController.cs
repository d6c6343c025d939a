/*
 * Activates the map once the safe door is open. From then on, hovering shows the hand cursor. A
 * click activates the Map object, resets the cursor and deactivates this object, so it cannot be
 * clicked again.
 */
using UnityEngine;

public class GuardianSuiteSafeMapPlacedController : MonoBehaviour
{	
	public GameObject Map = null;
    void Start()
    {	
    }

    void Update()
    {	
	}
	
	void OnMouseEnter()
	{
		if(GameManager.Instance.State.IsGuardianSuiteSafeSafeDoorOpened)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
		}
	}
	
	void OnMouseExit()
	{
		if(GameManager.Instance.State.IsGuardianSuiteSafeSafeDoorOpened)
		{
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
		}
	}
	
	void OnMouseUpAsButton()
	{
		if(GameManager.Instance.State.IsGuardianSuiteSafeSafeDoorOpened)
		{
			Map.SetActive(true);
			GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
			gameObject.SetActive(false);
		}
	}
}
