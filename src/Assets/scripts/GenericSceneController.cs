/*
 * Base scene behavior with four jobs. On enable, it runs each StateBasedEnable under the parent
 * scene whose variable matches a listed state name. Navigate plays the assigned background music.
 * Adding an embed scene's reward item closes its embed panel. Puzzle skips are forwarded to a
 * receiver object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GenericSceneController : MonoBehaviour {
    public GameObject BackgroundMusic;
	public System.Collections.Generic.List<string> stateChecks = new System.Collections.Generic.List<string> ();
	public GameObject skipReceiver;
	    
	public virtual void Start () {
	}
	
    public virtual void OnEnable()
    {
        // No enabler runs while the GameManager singleton or its State is absent.
        if (GameManager.Instance != null && GameManager.Instance.State != null)
        {
			for (int i = 0; i < stateChecks.Count; ++i)
			{
				// The parent's enablers are fetched again for each state name, and every enabler
				// whose variable equals the name runs, so duplicates all fire.
				StateBasedEnable[] enablers = transform.parent.GetComponentsInChildren<StateBasedEnable>();
				bool found = false;
				for (int k = 0; k < enablers.Length; ++k)
				{
					if (enablers[k].stateManagerVariable.Equals(stateChecks[i]))
					{
						enablers[k].ExecuteIfTrue();
						found = true;
					}
				}
				if (!found)
				{
					Debug.LogWarning("No matching StateBasedEnable for state " + stateChecks[i] + " in scene " + transform.parent.name);
				}
			}
        }
    }

    protected virtual void Navigate()
    {
        // Music is played by the GameObject's name; with none assigned, navigation does nothing
        // here.
        if(BackgroundMusic != null)
        GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic(BackgroundMusic.name);
    }

    void ItemAdded(  HUDController.InventoryItem item )
    {      
        if(gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed)
        if(item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
            {
                
                var embedPanel = gameObject.transform.parent.FindChild("EmbedPanel");
                if (embedPanel != null)
                {
                    embedPanel.GetComponent<EmbedScenePanelController>().CloseEmbed();
                }
            }
    }

    void HiddenObjectsFound()
    {
    }
	public void SkipPuzzle()
	{
		if (skipReceiver != null)
		{
			skipReceiver.SendMessage("SkipPuzzle");
		}
	}
}
