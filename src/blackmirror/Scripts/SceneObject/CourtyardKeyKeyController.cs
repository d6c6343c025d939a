/*
 * Makes the star key interactive only after the lock is opened. Hover cursors and clicks do
 * nothing until IsCourtyardKeyLockOpened is true. After that, a click hands off to the lock
 * controller, which closes the lock, records the key as taken and shows it in the inventory.
 */
using UnityEngine;

public class CourtyardKeyKeyController : MonoBehaviour
{
    public GameObject LockController;

    public CourtyardKeyKeyController()
    {
    }

    private void Start()
    {
        if (GameManager.Instance.State.IsCourtyardKeyKeyTaken)
        {
            base.gameObject.SetActive(false);
            return;
        }
    }

    private void Update()
    {
    }

    private void OnMouseEnter()
    {
        if (GameManager.Instance.State.IsCourtyardKeyLockOpened)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Hand);
        }
    }

    private void OnMouseExit()
    {
        if (GameManager.Instance.State.IsCourtyardKeyLockOpened)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
        }
    }

    private void OnMouseUpAsButton()
    {
        if (GameManager.Instance.State.IsCourtyardKeyLockOpened)
        {
            GameManager.Instance.SetActiveCursor(GameManager.CursorType.Default);
            LockController.GetComponent<CourtyardKeyLockController>().CloseLock();
            // CloseLock only starts a coroutine, so the key hides at once while the lock animates
            // closed.
            base.gameObject.SetActive(false);
        }
    }
}
