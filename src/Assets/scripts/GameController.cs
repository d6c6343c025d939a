/*
 * Declares a component with an empty constructor and empty Start and Update.
 */
using UnityEngine;

public class GameController : MonoBehaviour 
{
	public GameController()
	{
	}

	private void Start() {
	}

	private void Update () {
	}
}
