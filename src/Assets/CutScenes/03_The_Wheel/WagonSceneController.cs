/*
 * Sets up the wagon scene. On enable it runs the StateBasedEnable components named in stateChecks.
 * On Navigate it removes the axe, switches the music and the chapter map, and either stills the
 * wagon when the knife is taken or starts its ambient noise. ItemAdded stops that noise when the
 * small knife arrives and closes the embed panel when an embed scene's reward is added.
 */
using UnityEngine;
using System.Collections.Generic;

public class WagonSceneController : MonoBehaviour {
	
    [SerializeField]
    private GameObject dust;
    [SerializeField]
    private tk2dSpriteAnimator bgAnimation;

    /// <summary>
    /// Each entry must match the stateManagerVariable of some StateBasedEnable under this object's
    /// parent; unmatched entries are logged as errors.
    /// </summary>
    public List<string> stateChecks = new List<string>();

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable () {
		// Skipped while GameManager or its state is missing, so nothing is executed before the
		// game state exists.
		if(GameManager.Instance != null && GameManager.Instance.State != null) {
	        StateBasedEnable[] sbes = transform.parent.GetComponentsInChildren<StateBasedEnable>();

	        for(int i = 0; i < stateChecks.Count; i++) {
	            bool found = false;
	            // Every matching component is executed, not just the first, so duplicate variable
	            // names all fire.
	            for(int j = 0; j < sbes.Length; j++) {
	                if (sbes[j].stateManagerVariable.Equals(stateChecks[i])) {
	                    sbes[j].ExecuteIfTrue();
	                    found = true;
	                }
	            }

                if (!found)
                {
                    Debug.LogError("Missing StateBasedEnable for state " + stateChecks[i]);
                }
        	}
        }
	}

    void Navigate()
    {
        GameManager.Instance.HUD.RemoveItemFromInventory(HUDController.InventoryItem.Axe);
        GameManager.Instance.HUD.SoundEffects.PlayBackgroundMusic("Chapter3_BackgroundMusicB");

        (GameManager.Instance.HUD.MapPanel.transform.FindChild("Background").GetComponent<MapChapter3Controller>()).SetSecondMap();

        if (GameManager.Instance.State.SmallKnifeTaken)
        {
            if (dust != null)
            {
                dust.SetActive(false);
            }

            if (bgAnimation != null)
            {
                bgAnimation.Stop();
            }
        }
        else
        {
            GameManager.Instance.HUD.SoundEffects.Play("Wagon_AmbientNoise", true);
        }
    }

    void ItemAdded(HUDController.InventoryItem item)
    {
        if (item == HUDController.InventoryItem.SmallKnife)
        {
            GameManager.Instance.HUD.SoundEffects.Stop("Wagon_AmbientNoise");
        }

        // Only embed scenes close themselves, and only for the reward item of the parent HOScene.
        if (gameObject.transform.parent.gameObject.GetComponent<HOScene>().TypeOfScene == HOScene.SceneType.Embed && item == gameObject.transform.parent.gameObject.GetComponent<HOScene>().AllItemsFoundReward)
        {
            transform.parent.FindChild("EmbedPanel").GetComponent<EmbedScenePanelController>().CloseEmbed();
        }
    }

    void HiddenObjectsFound()
    {

    }
}
