using UnityEngine;

/// <summary>
/// Plays each SFX value's clip, found at that value's index in clips, on its object's AudioSource.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager _instance;
    public AudioClip[] clips;
    private AudioSource _audioSource;

    private void Awake()
    {
        _instance = this;
        _audioSource = GetComponent<AudioSource>();
    }

    public void PlaySFX(SFX sfx)
    {
        _audioSource.PlayOneShot(clips[(int)sfx]);
    }
}
