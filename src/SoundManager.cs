using UnityEngine;

/// <summary>
/// The game's volume, kept in the profile (1 when unset) and set on the listener.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    void Awake()
    {
        instance = this;
        AudioListener.volume = GetSoundValue();
    }

    public float GetSoundValue()
    {
        return BaseProfile.ResolveValue("Sound", 1f);
    }

    public void SetSoundValue(float value)
    {
        BaseProfile.StoreValue(value, "Sound");
        AudioListener.volume = value;
    }
}
