/*
 * Copies AspectUtility.Camera's viewport rect onto this camera every frame, so the two always
 * share one rect.
 */
using UnityEngine;

[RequireComponent (typeof (Camera))]
public class UpdateCameraAspect : MonoBehaviour {
	void Update () {
		camera.rect = AspectUtility.Camera.rect;
	}
}
