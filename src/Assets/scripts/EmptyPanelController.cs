/*
 * Declares a component whose Unity callbacks are all empty.
 */
using UnityEngine;

public class EmptyPanelController : MonoBehaviour 
{
	private void Update()
	{
	}

	private void OnEnable()
	{
	}

	private void Start()
	{
	}
}
