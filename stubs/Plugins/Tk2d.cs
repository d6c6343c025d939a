// Small working replacement of 2D Toolkit: sprites that map sprite names to ids within their collection (the art is
// absent, so ids are given to names as they are asked for), and a sprite animator that plays clips over time.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dSpriteCollectionData
{
    // The sprites of every scene share one collection unless one is given.
    public static readonly tk2dSpriteCollectionData Shared = new tk2dSpriteCollectionData();

    public List<tk2dSpriteDefinition> spriteDefinitions = new List<tk2dSpriteDefinition>();

    /// <summary>
    /// A name the collection lacks is added and given the next id. 2D Toolkit instead returns 0 for
    /// an unknown name and leaves the collection unchanged.
    /// </summary>
    public int GetSpriteIdByName(string name)
    {
        int id = spriteDefinitions.FindIndex(d => d.name == name);
        if (id >= 0) return id;
        spriteDefinitions.Add(new tk2dSpriteDefinition { name = name });
        return spriteDefinitions.Count - 1;
    }

    public tk2dSpriteDefinition GetDefinition(int id)
    {
        while (spriteDefinitions.Count <= id) spriteDefinitions.Add(new tk2dSpriteDefinition());
        return spriteDefinitions[id];
    }
}

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = Color.white;
    public Vector3 scale = Vector3.one;
    public int spriteId;
    tk2dSpriteCollectionData collection = tk2dSpriteCollectionData.Shared;

    public tk2dSpriteCollectionData Collection
    {
        get { return collection; }
    }

    public tk2dSpriteDefinition CurrentSprite
    {
        get { return collection.GetDefinition(spriteId); }
    }

    public int GetSpriteIdByName(string name)
    {
        return collection.GetSpriteIdByName(name);
    }

    public void SetSprite(int newSpriteId)
    {
        spriteId = newSpriteId;
    }

    /// <summary>
    /// Every name succeeds here, because unknown names are added. 2D Toolkit's SetSprite by name
    /// logs an error for an unknown name, leaves the sprite as it was and returns false.
    /// </summary>
    public void SetSprite(string spriteName)
    {
        spriteId = collection.GetSpriteIdByName(spriteName);
    }

    public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
    {
        collection = newCollection;
        spriteId = newSpriteId;
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect = new Rect(0, 0, 1, 1);
}

// Legacy animated sprite: its clips' art is absent, so it shows its sprite and nothing plays.
public class tk2dAnimatedSprite : tk2dSprite
{
    public void Stop() {}
}

public class tk2dSpriteAnimationFrame
{
    public int spriteId = -1;
}

public class tk2dSpriteAnimationClip
{
    /// <summary>
    /// Only Loop and Once exist here. 2D Toolkit's clips also have other wrap modes, such as
    /// PingPong and Single.
    /// </summary>
    public enum WrapMode { Loop, Once }

    public string name;
    public float fps = 30f;
    public WrapMode wrapMode = WrapMode.Once;
    // A clip whose art is absent: one blank frame.
    public tk2dSpriteAnimationFrame[] frames = { new tk2dSpriteAnimationFrame() };
}

public class tk2dSpriteAnimation
{
    public List<tk2dSpriteAnimationClip> clips = new List<tk2dSpriteAnimationClip>();

    /// <summary>
    /// An unknown name makes and keeps a new clip with one blank frame. 2D Toolkit returns null for
    /// it.
    /// </summary>
    public tk2dSpriteAnimationClip GetClipByName(string name)
    {
        tk2dSpriteAnimationClip clip = clips.Find(c => c.name == name);
        if (clip == null)
        {
            clip = new tk2dSpriteAnimationClip { name = name };
            clips.Add(clip);
        }
        return clip;
    }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    public tk2dSpriteAnimation Library = new tk2dSpriteAnimation();
    public float ClipFps;

    tk2dSpriteAnimationClip currentClip;
    float clipTime;
    int frame;
    bool playing;
    bool paused;

    public bool IsPlaying
    {
        get { return playing && !paused; }
    }

    // Plays the current clip, or the library's first.
    public void Play()
    {
        Play(currentClip != null ? currentClip : (Library.clips.Count > 0 ? Library.clips[0] : Library.GetClipByName("Default")));
    }

    public void Play(string name)
    {
        Play(Library.GetClipByName(name));
    }

    public void Play(tk2dSpriteAnimationClip clip)
    {
        if (clip == currentClip && IsPlaying) return;
        currentClip = clip;
        ClipFps = clip.fps;
        clipTime = 0f;
        playing = true;
        paused = false;
        ShowFrame(0);
    }

    public void Stop()
    {
        playing = false;
    }

    public void Pause()
    {
        paused = true;
    }

    public void Resume()
    {
        paused = false;
    }

    void Update()
    {
        if (!playing || paused) return;
        clipTime += Time.deltaTime * ClipFps;
        int count = currentClip.frames.Length;
        if (currentClip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Loop)
        {
            ShowFrame((int)clipTime % count);
        }
        else if (clipTime >= count)
        {
            playing = false;
            if (AnimationCompleted != null) AnimationCompleted(this, currentClip);
        }
        else
        {
            ShowFrame((int)clipTime);
        }
    }

    void ShowFrame(int index)
    {
        if (index == frame && clipTime > 0f) return;
        frame = index;
        tk2dSpriteAnimationFrame f = currentClip.frames[index];
        tk2dBaseSprite sprite = GetComponent<tk2dBaseSprite>();
        if (f.spriteId >= 0 && sprite != null) sprite.SetSprite(f.spriteId);
    }
}
