/*
 * Shows the active scene's puzzle instructions in a panel and blocks HUD input until Close hides
 * it again.
 */
using UnityEngine;

public class PuzzleInstructionsPanelController : MonoBehaviour
{
    public GameObject InstructionsText;
    public GameObject InstructionsPanel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowInstructions()
    {
        InstructionsText.GetComponent<UILabel>().text = "Instructions:\r\n" +
            GameManager.Instance.State.ActiveScene.GetComponent<HOScene>().PuzzleInstructions;
        InstructionsPanel.SetActive(true);
        // Paired with AllowInput in Close, so other clicks are ignored while the panel is open.
        GameManager.Instance.HUD.BlockInput();
    }

    public void Close()
    {
        InstructionsPanel.SetActive(false);
        GameManager.Instance.HUD.AllowInput();
    }
}
