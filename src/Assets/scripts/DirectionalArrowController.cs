/*
 * Tracks hover and click on one arrow, ignoring input over the GUI. OnMouseOver must renew the
 * hover each frame or Update clears it. A click is held until CheckClicked reads and resets it, so
 * a poller sees each click once.
 */
using UnityEngine;

public class DirectionalArrowController : MonoBehaviour
{
  public BasementWindowSceneController.ArrowState Direction;
  private bool didMouseOverThisFrame = false;
  private bool isMouseOver = false;
  private bool isClicked = false;
  
  public bool IsMouseOver
  {
    get 
    {
      return isMouseOver;
    }
  }
  
  public bool CheckClicked()
  {
    bool result = isClicked;
    if ( result )
    {
      isClicked = false;
    }
    return result;
  }
  
  // Use this for initialization
  void Start()
  {
  }

  // Update is called once per frame
  void Update()
  {
    if ( !didMouseOverThisFrame )
      isMouseOver = false;
    else
      didMouseOverThisFrame = false;
  }
  
  void OnMouseOver()
  {
    if ( !GameManager.Instance.HUD.IsInputOverGUI )
      didMouseOverThisFrame = true;
  }
  
  void OnMouseEnter()
  {
    if ( !GameManager.Instance.HUD.IsInputOverGUI )
      isMouseOver = true;
  }
  
  void OnMouseUpAsButton()
  {
    if ( !GameManager.Instance.HUD.IsInputOverGUI )
      isClicked = true;
  }
}
