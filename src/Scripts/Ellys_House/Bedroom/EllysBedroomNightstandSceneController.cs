/*
 * Resets the nightstand close-up to its closed drawer each time Navigate runs, unless the
 * lucky-necklace cutscene flag is set. In that case it opens the secret drawer and records it as
 * open. It then clears the flag so this happens only once, and after one second passes the
 * Necklace object to the parent HOScene's journal.
 */
using UnityEngine;
using System.Collections;

public class EllysBedroomNightstandSceneController : MonoBehaviour 
{
    public GameObject Necklace;
    public GameObject NormalDrawer;
    public GameObject SecretDrawer;
    public GameObject ClosedDrawer;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}

    private void Navigate()
    {
        NormalDrawer.SetActive(false);
        SecretDrawer.SetActive(false);
        ClosedDrawer.SetActive(true);

        if(GameManager.Instance.State.IsEllysBedroomLuckyNecklaceCutsceneTransitionActive)
        {
            SecretDrawer.SetActive(true);
            ClosedDrawer.SetActive(false);
            GameManager.Instance.State.EllysBedroomNightstandSecretOpen = true;

            GameManager.Instance.State.IsEllysBedroomLuckyNecklaceCutsceneTransitionActive = false;
            StartCoroutine(SendNecklaceToJournal());
        }
    }

    IEnumerator SendNecklaceToJournal()
    {
        yield return new WaitForSeconds(1f);
        gameObject.transform.parent.gameObject.GetComponent<HOScene>().AddContentToJournal(Necklace);
    }

    private void ItemAdded(HUDController.InventoryItem item)
    {

    }

    private void HiddenObjectsFound()
    { }
}
