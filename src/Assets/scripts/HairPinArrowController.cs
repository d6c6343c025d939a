/*
 * Polls the hair pin's five arrows each frame. The first hovered arrow in the order Up, Left,
 * Down, Right is shown, and a click on it sends its direction to ChangePinArrowState. With no
 * arrow hovered, Center is shown instead. activeArrow tracks the single visible arrow.
 */
using UnityEngine;

public class HairPinArrowController : MonoBehaviour
{
  public DirectionalArrowController Up, Left, Down, Right, Center;
  public BasementWindowSceneController SceneController;

  /// <summary>
  /// Set to Center by ShowArrows; Update reads its Direction, so it expects ShowArrows to have run
  /// first.
  /// </summary>
  private DirectionalArrowController activeArrow;

  // Use this for initialization
  void Start()
  {
  }

  // Update is called once per frame
  void Update()
  {
    bool isAnyArrowMouseOver = false;
    if ( Up.IsMouseOver )
    {
      isAnyArrowMouseOver = true;
      // Swaps sprites only when the hovered direction changes, not on every frame of hover.
      if ( activeArrow.Direction != Up.Direction )
      {
        ActivateArrow(Up);
      }
      if ( Up.CheckClicked() )
      {
        Click(Up.Direction);
      }
    }
    else if ( Left.IsMouseOver )
    {
      isAnyArrowMouseOver = true;
      if ( activeArrow.Direction != Left.Direction )
      {
        ActivateArrow(Left);
      }
      if ( Left.CheckClicked() )
      {
        Click(Left.Direction);
      }
    }
    else if ( Down.IsMouseOver )
    {
      isAnyArrowMouseOver = true;
      if ( activeArrow.Direction != Down.Direction )
      {
        ActivateArrow(Down);
      }
      if ( Down.CheckClicked() )
      {
        Click(Down.Direction);
      }
    }
    else if ( Right.IsMouseOver )
    {
      isAnyArrowMouseOver = true;
      if ( activeArrow.Direction != Right.Direction )
      {
        ActivateArrow(Right);
      }
      if ( Right.CheckClicked() )
      {
        Click(Right.Direction);
      }
    }
    else if ( !isAnyArrowMouseOver )
    {
      // isAnyArrowMouseOver is always false in this branch. Center is restored once, and later
      // frames skip the swap.
      if ( activeArrow.Direction != Center.Direction )
      {
        ShowArrow(Center.gameObject);
        HideArrow(activeArrow.gameObject);
      
        activeArrow = Center;
      }
    }
  }

  private void Click(BasementWindowSceneController.ArrowState direction)
  {
    SceneController.ChangePinArrowState(direction);
  }

  private void ActivateArrow(DirectionalArrowController arrow)
  {
    ShowArrow(arrow.gameObject);
    HideArrow(activeArrow.gameObject);
  
    activeArrow = arrow;
  }

  private void ShowArrow(GameObject arrowObject)
  {
    arrowObject.GetComponent<tk2dSprite>().color = Color.white;
  }

  /// <summary>
  /// Hides by making the sprite transparent rather than deactivating it, so the arrow still gets
  /// the mouse events hover detection depends on.
  /// </summary>
  private void HideArrow(GameObject arrowObject)
  {
    arrowObject.GetComponent<tk2dSprite>().color = Color.clear;
  }
  
  public void ShowArrows()
  {
    gameObject.SetActive(true);
    
    Center.gameObject.SetActive(true);
    Up.gameObject.SetActive(true);
    Left.gameObject.SetActive(true);
    Down.gameObject.SetActive(true);
    Right.gameObject.SetActive(true);
    
    ShowArrow(Center.gameObject);
    activeArrow = Center;
  }

  public void HideArrows()
  {
    // ShowArrows only whitens Center, so clearing the active arrow stops it reappearing white next
    // time.
    if ( activeArrow != null )
    {
      activeArrow.gameObject.GetComponent<tk2dSprite>().color = Color.clear;
    }
    
    Center.gameObject.SetActive(false);
    Up.gameObject.SetActive(false);
    Left.gameObject.SetActive(false);
    Down.gameObject.SetActive(false);
    Right.gameObject.SetActive(false);
    
    gameObject.SetActive(false);
  }
}
