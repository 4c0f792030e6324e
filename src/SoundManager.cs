/*
 * Plays named sound effects through a small pool of AudioSources reused in round-robin order.
 * Start creates maxStreams child sources and indexes the inspector clips by name. PlaySound then
 * takes the next source, or with preventDuplicate the one already holding that clip, and drops
 * repeats of the same name within 33 ms.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

public class SoundManager : MonoBehaviour
{
    public AudioClip[] soundClipSources;

    List<AudioSource> audioSources = new List<AudioSource>();
    Dictionary<string, AudioClip> soundClips = new Dictionary<string, AudioClip>();
    Dictionary<string, Stopwatch> stopWatches = new Dictionary<string, Stopwatch>();

    private int cursor = 0;
    /// <summary>
    /// Read only in Start, so later changes don't resize the pool; with 2, plays alternate between
    /// source 0 and source 1.
    /// </summary>
    public int maxStreams = 2;

    void Start()
    {
        for (int i = 0; i < maxStreams; i++)
        {
            GameObject childObject = new GameObject();
            childObject.name = "AudioSource" + i;
            childObject.transform.parent = this.transform;
            AudioSource audioSource = childObject.AddComponent<AudioSource>();
            audioSource.playOnAwake = false;
            audioSource.loop = false;
            audioSources.Add(audioSource);
        }

        foreach (AudioClip clip in soundClipSources)
        {
            // Clips sharing a name overwrite each other, and the last one wins.
            soundClips[clip.name] = clip;
        }
    }

    // 사운드 재생
    public void PlaySound(string soundName, float volume = 1.0f, float pitch = 1.0f, bool preventDuplicate = false)
    {
        if (soundName == string.Empty)
        {
            return;
        }

        if (GameControllerBase.Instance != null)
        {
            if (!GameControllerBase.Instance.Sound)
            {
                return;
            }
        }

        AudioSource audioSource = audioSources[cursor];

        if (preventDuplicate)
        {
            // Takes the last source holding the same clip, so the sound restarts there instead of
            // playing a second overlapping copy.
            foreach (AudioSource source in audioSources)
            {
                if (source.clip == null)
                {
                    continue;
                }

                if (source.clip.name == soundName)
                {
                    audioSource = source;
                }
            }
        }

        if (!soundClips.ContainsKey(soundName))
        {
            throw new System.Exception("[SoundManager] There is no sound named '" + soundName + "' in SoundManager.");
        }
        audioSource.clip = soundClips[soundName];
        audioSource.volume = volume;
        audioSource.pitch = pitch;

        // Each name's stopwatch measures time since its last accepted play, so a repeat after 20
        // ms is dropped while one after 40 ms restarts the timer and plays.
        if (preventDuplicate)
        {
            if (!stopWatches.ContainsKey(soundName))
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatches[soundName] = stopWatch;
                stopWatch.Start();
            }
            else if (stopWatches[soundName].ElapsedMilliseconds < 33.0f)
            {
                return;
            }
            stopWatches[soundName].Reset();
            stopWatches[soundName].Start();
        }

        audioSource.time = 0.0f;
        audioSource.Play();

        // Advances on every played sound, even when a duplicate's source was reused, and wraps to
        // 0 at the pool size.
        cursor++;

        if (cursor == audioSources.Count)
        {
            cursor = 0;
        }
    }
}
