/*
 * Polls WaterUsedOnFurnace each frame. Once it is true, it stops the furnace and ambient sounds,
 * disables both ambient players and then disables this component, so the shutdown happens once.
 */
using UnityEngine;

public class TrainStationInteriorAudioController : MonoBehaviour {
    [SerializeField]
    private PlayAmbientSound FillAmbient;
    [SerializeField]
    private PlayAmbientSound EmbedAmbient;

	// Update is called once per frame
	void Update () {
        if (GameManager.Instance.State.WaterUsedOnFurnace == true) {
            DisableMusic();
        }
	}

    void DisableMusic() {
        GameManager.Instance.HUD.SoundEffects.Stop("TrainStationInterior_Furnace");
        GameManager.Instance.HUD.SoundEffects.Stop("TrainStationInterior_AmbientNoise");
        FillAmbient.enabled = false;
        EmbedAmbient.enabled = false;
        this.enabled = false;
    }
}
