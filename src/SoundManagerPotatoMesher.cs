/*
 * Plays clips through the AudioSource on its own object. Awake publishes the last awakened
 * instance, and PlayCheeringSound plays cheering through PlaySingle.
 */
using UnityEngine;

public class SoundManagerPotatoMesher : MonoBehaviour
{
    public static SoundManagerPotatoMesher instance;
    public AudioClip click, cheering;

    void Awake()
    {
        instance = this;
    }

    public void PlaySingle(AudioClip clip)
    {
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
    }

    public void StopPlaySingle()
    {
        GetComponent<AudioSource>().Stop();
    }

    public void PlayCheeringSound()
    {
        PlaySingle(cheering);
    }
}
