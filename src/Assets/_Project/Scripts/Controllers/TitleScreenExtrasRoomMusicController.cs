/*
 * Refreshes which music track objects are visible from story progress each time the music room is
 * enabled. It uses the same flag-to-track mapping as TitleScreenExtrasRoomController.Navigate.
 */
using UnityEngine;

public class TitleScreenExtrasRoomMusicController : MonoBehaviour
{
    public GameObject Track1;
    public GameObject Track2;
    public GameObject Track3;
    public GameObject Track4;
    public GameObject Track5;
    public GameObject Track6;
    public GameObject Track7;
    public GameObject Track8;
    public GameObject Track9;
    public GameObject Track10;
    public GameObject Track11;
    public GameObject Record;


    GameObject ActiveTrack;

    void OnEnable()
    {
        // Each flag is passed straight to SetActive, so a track is hidden again whenever its flag
        // is false. Track4, Track6 and Track11 follow specific story events rather than chapter
        // starts.
        Track1.SetActive(GameManager.Instance.State.StartedIntroduction);
        Track2.SetActive(GameManager.Instance.State.StartedChapter1);
        Track3.SetActive(GameManager.Instance.State.StartedChapter2);
        Track4.SetActive(GameManager.Instance.State.IsTrainTicketGivenToConductor);
        Track5.SetActive(GameManager.Instance.State.StartedChapter3);
        Track6.SetActive(GameManager.Instance.State.ReadyToExitWesternTown);
        Track7.SetActive(GameManager.Instance.State.StartedChapter4);
        Track8.SetActive(GameManager.Instance.State.StartedChapter5);
        Track9.SetActive(GameManager.Instance.State.StartedChapter6);
        Track10.SetActive(GameManager.Instance.State.StartedChapter7);
        Track11.SetActive(GameManager.Instance.State.IsUndergroundRoomBackAhmedSpokenTo);
    }

    void Update()
    {

    }
}
