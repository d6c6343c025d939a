/*
 * Ties one puzzle weight to a set of per-slot display objects. SetWeight shows the object for a
 * slot ID, and HoldWeight forwards a pick-up to the scene controller on the Background object that
 * shares this weight's parent.
 */
using UnityEngine;

public class CourtyardPillarsWeightController : MonoBehaviour
{
    public enum WeightType
    {
        None = 0,
        Mercury = 1,
        Venus = 2,
        Mars = 4,
        Jupiter = 5,
        Saturn = 6
    }

    public WeightType TypeOfWeight;

    /// <summary>
    /// Indexed directly by slot ID 1 to 12, so it needs at least 13 entries.
    /// </summary>
    public GameObject[] WeightsInSlots;
    private int activeSlot = 0;
    private bool isInteractive = false;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public bool IsInteractive
    {
        get { return isInteractive; }
        set { isInteractive = value; }
    }

    public void SetWeight(int slot)
    {
        activeSlot = slot;
        WeightsInSlots[activeSlot].SetActive(true);
        WeightsInSlots[activeSlot].GetComponent<CourtyardPillarsWeightInstanceController>().RestoreSprite();
    }

    public void HoldWeight(int spriteId)
    {
        transform.parent.FindChild("Background").gameObject.GetComponent<CourtyardPillarsSceneController>().HoldWeight(TypeOfWeight, spriteId);
    }
}
