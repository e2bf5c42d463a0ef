/*
 * Plays the sound at an index only while sound is not switched off.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource[] sounds;

    public void PlaySound(int index)
    {
        if (!Constant.GetSoundStatus())
        {
            sounds[index].Play();
        }
    }
}
