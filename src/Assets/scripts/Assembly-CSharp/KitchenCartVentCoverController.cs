using Holoville.HOTween;
using UnityEngine;

/// <summary>
/// All handlers are empty; the cover is faded by KitchenCartVentScrewController once all four
/// screws are out.
/// </summary>
public class KitchenCartVentCoverController : MonoBehaviour {

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}

	private void OnMouseEnter() {
	}

	private void OnMouseExit() {
	}
	
	private void OnMouseUpAsButton() {
	}
}
