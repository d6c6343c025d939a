/*
 * Holds references to the window close-up's scenery and window parts; its scene hooks Navigate,
 * ItemAdded and HiddenObjectsFound do nothing.
 */
using UnityEngine;

public class EllysSuiteWindowSceneController : MonoBehaviour {
  
  public GameObject Mountains1;
  public GameObject Mountains2;
  public GameObject Trees;
  public GameObject Combined;
  public GameObject Bolt;
  public GameObject Hook;
  public GameObject Latch;
  public GameObject LeftWindow;
  public GameObject RightWindow;
  
  void Start() {}

  void Navigate() {}

  void ItemAdded(HUDController.InventoryItem item) {}

  void HiddenObjectsFound() {
  }
}
