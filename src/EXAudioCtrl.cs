/*
 * Plays sound effects for one object through the shared audio manager, loading clips by ID from
 * the configured Resources audio folder. One-shot sounds are not tracked. Looping clips are
 * recorded so the same clip is never looped twice, and so every loop still running is stopped when
 * the component is disabled. Delayed plays go through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SunX;

public class EXAudioCtrl : MonoBehaviour {
    /// <summary>
    /// Looping clips now playing, keyed by clip name; only playSound adds entries, and only
    /// StopLoopSound and OnDisable remove them.
    /// </summary>
    private SortedList<string, AudioClip> m_sounds;

    void Awake()
    {
        m_sounds = new SortedList<string, AudioClip>(2);
    }

    private void OnDisable()
    {
        foreach (var item in m_sounds)
        {
            SXAudioManager.SP.StopSound(item.Value);
        }
        m_sounds.Clear();
    }

    public void PlaySFXFSMAction(string audioID, float delayTime, bool loop)
    {
        AudioClip audioClip = Resources.Load<AudioClip>(EXConfig.AudioRootPath + audioID);
        if (audioClip == null)
        {
            return;
        }

        // Delays at or below 0.00001 seconds count as zero: 0 plays at once, while 0.5 waits half
        // a second in a coroutine.
        if (delayTime <= 0.00001f)
        {
            playSound(audioClip, loop);
        }
        else
        {
            StartCoroutine(delayPlaySound(audioClip, loop, delayTime));
        }
    }

    public void PlaySFX(string audioID)
    {
        AudioClip audioClip = Resources.Load<AudioClip>(EXConfig.AudioRootPath + audioID);
        if (audioClip == null)
        {
            return;
        }

        playSound(audioClip, false);
    }

    public void PlayLoopSFX(string audioID)
    {
        AudioClip audioClip = Resources.Load<AudioClip>(EXConfig.AudioRootPath + audioID);
        if (audioClip == null)
        {
            return;
        }

        playSound(audioClip, true);
    }

    public void StopLoopSFX(string audioID)
    {
        // The clip is loaded again by ID and matched against the tracked loops; an untracked or
        // missing clip stops nothing.
        AudioClip audioClip = Resources.Load<AudioClip>(EXConfig.AudioRootPath + audioID);
        StopLoopSound(audioClip);
    }

    public void PlaySoundFSMAction(AudioClip audioClip,float delayTime, bool loop)
    {
        if (audioClip == null)
        {
            return;
        }

        if (delayTime <= 0.00001f)
        {
            playSound(audioClip, loop);
        }
        else
        {
            StartCoroutine(delayPlaySound(audioClip, loop,delayTime));
        }
    }

    public void PlaySound(AudioClip audioClip)
    {
        playSound(audioClip, false);
    }

    public void PlayLoopSound(AudioClip audioClip)
    {
        playSound(audioClip, true);
    }

    public void StopLoopSound(AudioClip audioClip)
    {
        int index = m_sounds.IndexOfValue(audioClip);
        if (index == -1)
        {
            return;
        }

        SXAudioManager.SP.StopSound(audioClip);
        m_sounds.RemoveAt(index);
    }

    private void playSound(AudioClip audioClip, bool loop = false)
    {
        // A clip that is already looping is not started again, so repeated PlayLoop calls keep a
        // single instance.
        if (loop && m_sounds.ContainsValue(audioClip))
        {
            return;
        }

        SXAudioManager.SP.PlaySound(audioClip,loop);
        if (loop)
        {
            m_sounds.Add(audioClip.name, audioClip);
        }
    }

    private IEnumerator delayPlaySound(AudioClip audioClip, bool loop, float time)
    {
        yield return new WaitForSeconds(time);
        playSound(audioClip, loop);
    }
}
