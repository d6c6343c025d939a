/*
 * A component whose Start and Update are both empty, so it adds no behaviour.
 */
using UnityEngine;

public class OptionsManager : MonoBehaviour
{	
	// Initialization
	void Start() {}
	
	// Update
	void Update() {}
}
