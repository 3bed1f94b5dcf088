/*
 * Plays sound effects as one-shots through the AudioSource on this object, scaled by the
 * sound-volume option. Awake publishes the instance statically, so the static Play helpers rely on
 * it having run; each passes one inspector clip to PlaySound.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sound effects through the AudioSource on its own object, at the sound volume
/// chosen in the options.
/// </summary>
public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Holds the last AudioManager to wake; a later one replaces an earlier one.
    /// </summary>
    public static AudioManager Manager;

    public AudioClip MenuBongoTry;
    public AudioClip ShopUpgrade;
    public AudioClip AmbientStreet;
    public AudioClip MenuForward;
    public AudioClip MenuBack;
    public AudioClip DistanceAchieved;

    private AudioSource m_Source;

    void Awake()
    {
        Manager = this;
        m_Source = GetComponent<AudioSource>();
    }

    public void PlaySound(AudioClip clip)
    {
        // Volume is read on each call, so an options change affects the next sound.
        m_Source.PlayOneShot(clip, GameData.OptionSoundVolume);
    }

    public static void PlayShopUpgrade()
    {
        Manager.PlaySound(Manager.ShopUpgrade);
    }

    public static void PlayAmbientStreet()
    {
        Manager.PlaySound(Manager.AmbientStreet);
    }

    public static void PlayMenuForward()
    {
        Manager.PlaySound(Manager.MenuForward);
    }

    public static void PlayMenuBack()
    {
        Manager.PlaySound(Manager.MenuBack);
    }

    public static void PlayDistanceAchieved()
    {
        Manager.PlaySound(Manager.DistanceAchieved);
    }
}
