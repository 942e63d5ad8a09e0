/*
 * Plays game sounds by state while UserPrefs.isSound is on. Nine states loop on the second
 * AudioSource, replacing whatever loop was playing, and every other state plays once on the first.
 * It is reached through the inherited Instance, and StopLoopedSound ends only the loop.
 */
using UnityEngine;

public class SoundManager : SingeltonBase<SoundManager>
{
    // One clip per sound state, indexed by (int)state.
    public AudioClip[] clips = new AudioClip[System.Enum.GetValues(typeof(GameManager.SoundState)).Length];

    // The first AudioSource is the background music; the second plays the looped sounds.
    AudioSource loopSource;

    void Awake()
    {
        // Needs at least two AudioSource components on this object; GetComponents returns them in
        // order, so index 1 is the second.
        loopSource = GetComponents<AudioSource>()[1];
    }

    public void PlaySound(GameManager.SoundState state)
    {
        if (!UserPrefs.isSound)
            return;
        AudioClip clip = clips[(int)state];
        switch (state)
        {
            case GameManager.SoundState.GRILL:
            case GameManager.SoundState.WATERLEAK:
            case GameManager.SoundState.CARENGINE:
            case GameManager.SoundState.ROTATEANTENNA:
            case GameManager.SoundState.JOGGING:
            case GameManager.SoundState.BOXING:
            case GameManager.SoundState.BIRD:
            case GameManager.SoundState.ROBERRYBG:
            case GameManager.SoundState.SNOWSHOVEL:
                loopSource.clip = clip;
                loopSource.loop = true;
                loopSource.Play();
                break;
            default:
                GetComponent<AudioSource>().PlayOneShot(clip);
                break;
        }
    }

    public void StopLoopedSound()
    {
        loopSource.Stop();
    }
}
