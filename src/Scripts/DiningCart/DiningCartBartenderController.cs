/*
 * Shows a magnifier cursor while the bartender is hovered and resets to the default cursor on exit
 * or click; the click does nothing else.
 */
using UnityEngine;

public class DiningCartBartenderController : MonoBehaviour {

  void Start() {}

  void Update() {}

  void OnMouseEnter() {
    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Magnifier);
  }

  void OnMouseExit() {
    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
  }

  void OnMouseUpAsButton() {
    GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
  }
}
