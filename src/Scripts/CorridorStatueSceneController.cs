/*
 * Restores the corridor statue embed on navigation: after the rope is cut it swaps in the lowered
 * left arm, raised right arm, cut rope and lowered weight, and it hides that weight once it is
 * taken.
 */
using UnityEngine;

public class CorridorStatueSceneController : GenericSceneController
{
	public GameObject Dialogue;
	public GameObject RaisedLeftArm;
	public GameObject LoweredLeftArm;
	public GameObject RaisedRightArm;
	public GameObject LoweredRightArm;
	public GameObject LoweredMercury;
	public GameObject RopeUncut;
	public GameObject RopeCut;
	public GameObject Statue;

	// Use this for initialization
	void Start ()
	{
	}
	
	private void Navigate()
	{
		if (GameManager.Instance.State.IsCorridorStatueRopeCut) {
			Dialogue.SetActive(false);
			RaisedLeftArm.SetActive(false);
			LoweredLeftArm.SetActive(true);
			RaisedRightArm.SetActive(true);
			LoweredRightArm.SetActive(false);
			LoweredMercury.SetActive(true);
			RopeUncut.SetActive(false);
			RopeCut.SetActive(true);
			// Disables the statue's collider so the rope cannot be cut a second time.
			Statue.collider.enabled = false;
		}
		// Checked after the rope block, so a taken weight is hidden even though that block just
		// showed it.
		if (GameManager.Instance.State.IsCorridorStatueWeightTaken) {
			LoweredMercury.SetActive(false);
		}
	}
}
