/*
 * Plays a named clip on the AudioSource beside it, through a static instance that Awake sets.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioClip[] clips;

    private static SoundManager instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Every clip with a matching name is played once; a name with no match plays nothing.
    /// </summary>
    public static void PlayFX(string name)
    {
        foreach (AudioClip clip in instance.clips)
        {
            if (clip.name == name)
                instance.GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }
}
