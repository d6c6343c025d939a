/*
 * Base map component whose UpdateMap does nothing until a subclass overrides it.
 */
using UnityEngine;

public class MapController : MonoBehaviour
{
    public MapController()
    {
    }

    public virtual void UpdateMap()
    {
    }
}
