/*
 * Sets the assigned AudioSource's volume once at Start: full when SoundManager.IsOpenSound is
 * true, muted otherwise; later changes to that setting are not applied here.
 */
using UnityEngine;

public class GameAudioSource : MonoBehaviour
{
    public AudioSource _AudioSource;
    private void Start()
    {
        if (null != _AudioSource)
        {
            if (SoundManager.IsOpenSound)
            {
                _AudioSource.volume = 1f;
            }
            else
            {
                _AudioSource.volume = 0;
            }
        }
    }
    private void Update()
    {
    }
}
