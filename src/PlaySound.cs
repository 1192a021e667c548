/*
 * A plain helper that plays a clip at a world position through AudioSource.PlayClipAtPoint only
 * while StringValues.SoundEnable is true; its four methods behave identically and differ only in
 * name.
 */
using UnityEngine;

public class PlaySound
{
    public void PlaySwapeSound(AudioClip clip, Vector3 position)
    {
        if (StringValues.SoundEnable)
        {
            // PlayClipAtPoint creates a temporary source that removes itself when the clip ends.
            AudioSource.PlayClipAtPoint(clip, position);
        }
    }

    public void PlayWinSound(AudioClip clip, Vector3 position)
    {
        if (StringValues.SoundEnable)
        {
            AudioSource.PlayClipAtPoint(clip, position);
        }

    }
    public void PlayWordOKSound(AudioClip clip, Vector3 position)
    {
        if (StringValues.SoundEnable)
        {
            AudioSource.PlayClipAtPoint(clip, position);
        }

    }

    public void PlayWrongSound(AudioClip clip, Vector3 position)
    {
        if (StringValues.SoundEnable)
        {
            AudioSource.PlayClipAtPoint(clip, position);
        }
    }
}
