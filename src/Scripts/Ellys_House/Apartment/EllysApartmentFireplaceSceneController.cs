/*
 * Sets up the fireplace close-up. Start builds a glow pulse that loops. Navigate shows the embers,
 * hides the knob once it is taken, shows the pan when it sits in the fire and plays the pulse.
 * OnDisable pauses the pulse so the next Navigate can resume it. ItemAdded closes the surrounding
 * embed panel once the knob is taken and the glue is melted.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Core;

public class EllysApartmentFireplaceSceneController : MonoBehaviour
{
    public GameObject Knob;
    public GameObject Glow;
    public GameObject PanAndGlue;
    public GameObject Embers;
    private Sequence GlowSequence;

    // Use this for initialization
    void Start()
    {
        SequenceParms parms = new SequenceParms();
        parms.AutoKill(false);
        parms.Loops(-1, LoopType.Yoyo);
        GlowSequence = new Sequence(parms);

        // Color.Lerp(white, clear, 0.3) gives 0.7 on every channel. The glow therefore dims to 70%
        // and back, one second each way, forever, with a bouncing ease.
        GlowSequence.Append(HOTween.To(Glow.GetComponent<tk2dSprite>(), 1f, new TweenParms().Prop("color", Color.Lerp(Color.white, Color.clear, 0.3f)).Ease(EaseType.EaseInBounce)));

        if (GameManager.Instance.State.IsEllysApartmentFireplaceGluePanPlacedInFire == true)
            PanAndGlue.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
    }


    private void Navigate()
    {
        //set actions/items
        Embers.SetActive(true);
        if (GameManager.Instance.State.IsEllysApartmentKnobTaken == true)
            Knob.SetActive(false);
        if (GameManager.Instance.State.IsEllysApartmentFireplaceGluePanPlacedInFire == true)
            PanAndGlue.SetActive(true);

        GlowSequence.Play();
    }

    private void ItemAdded(HUDController.InventoryItem item)
    {
        // The item argument is ignored; only the two flags are checked, so whichever step
        // completes the pair triggers the close.
        if (GameManager.Instance.State.IsEllysApartmentKnobTaken == true && GameManager.Instance.State.IsEllysApartmentGlueMelted == true)
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
    }


    void OnMouseUpAsButton()
    {
        Debug.Log("EllysApartmentFireplaceSceneController: Item: " + GameManager.Instance.HUD.SelectedItem);
        if(GameManager.Instance.HUD.IsInputOverGUI == false)
        {
        }
    }

    void OnDisable()
    {
        GlowSequence.Pause();
    }

    private void HiddenObjectsFound()
    { }
}
