// Small working replacement of AVPro Windows Media: a movie component and its movie instance. There are no movie
// files, so a movie plays one frame and then reports it has finished.
using UnityEngine;

public class AVProWindowsMedia
{
    public float Volume = 1f;
    bool playing;
    bool finished;
    int playFrame;

    public uint DurationFrames
    {
        get { return 1; }
    }

    public int DisplayFrame
    {
        get { return IsFinishedPlaying ? 1 : 0; }
    }

    public float PositionSeconds
    {
        get { return DisplayFrame / 30f; }
    }

    public bool IsFinishedPlaying
    {
        get
        {
            if (playing && Time.frameCount > playFrame + 1) finished = true; // its one frame is shown the frame after Play
            return finished;
        }
    }

    public void Play()
    {
        if (playing) return;
        playing = true;
        playFrame = Time.frameCount;
    }

    public void Pause()
    {
        if (IsFinishedPlaying) return;
        playing = false;
    }
}

public class AVProWindowsMediaMovie : MonoBehaviour
{
    public AVProWindowsMedia MovieInstance;

    public bool LoadMovie(bool autoPlay)
    {
        MovieInstance = new AVProWindowsMedia();
        if (autoPlay) MovieInstance.Play();
        return true;
    }

    public void UnloadMovie()
    {
        MovieInstance = null;
    }
}
