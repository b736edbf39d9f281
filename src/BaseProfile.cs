using UnityEngine;

/// <summary>
/// The player's progress, each value kept in PlayerPrefs under its own name. PlayerPrefs has no bool,
/// so a bool is kept as the int 1 or 0 and any non-zero int reads as true.
/// </summary>
public static class BaseProfile
{
    public static int Money { get => ResolveValue(nameof(Money), 0); set => StoreValue(value, nameof(Money)); }
    public static bool GetMoney { get => ResolveValue(nameof(GetMoney), false); set => StoreValue(value, nameof(GetMoney)); }
    public static bool MachGun { get => ResolveValue(nameof(MachGun), false); set => StoreValue(value, nameof(MachGun)); }
    public static bool RockLaunch { get => ResolveValue(nameof(RockLaunch), false); set => StoreValue(value, nameof(RockLaunch)); }
    // Upgrade levels start at 1.
    public static int numbMain { get => ResolveValue(nameof(numbMain), 1); set => StoreValue(value, nameof(numbMain)); }
    public static int HPup { get => ResolveValue(nameof(HPup), 1); set => StoreValue(value, nameof(HPup)); }
    public static int Speedup { get => ResolveValue(nameof(Speedup), 1); set => StoreValue(value, nameof(Speedup)); }
    public static int rateMain { get => ResolveValue(nameof(rateMain), 1); set => StoreValue(value, nameof(rateMain)); }
    public static int HPregen { get => ResolveValue(nameof(HPregen), 1); set => StoreValue(value, nameof(HPregen)); }
    public static int damageMain { get => ResolveValue(nameof(damageMain), 1); set => StoreValue(value, nameof(damageMain)); }
    public static int rateMG { get => ResolveValue(nameof(rateMG), 1); set => StoreValue(value, nameof(rateMG)); }
    public static int damageMG { get => ResolveValue(nameof(damageMG), 1); set => StoreValue(value, nameof(damageMG)); }
    public static int spreadMG { get => ResolveValue(nameof(spreadMG), 1); set => StoreValue(value, nameof(spreadMG)); }
    public static int rateRL { get => ResolveValue(nameof(rateRL), 1); set => StoreValue(value, nameof(rateRL)); }
    public static int damageRL { get => ResolveValue(nameof(damageRL), 1); set => StoreValue(value, nameof(damageRL)); }
    public static int seekerRL { get => ResolveValue(nameof(seekerRL), 1); set => StoreValue(value, nameof(seekerRL)); }

    /// <summary>
    /// Keeps an int, float or bool under key.
    /// </summary>
    public static void StoreValue<T>(T value, string key)
    {
        object stored = value;
        if (stored is float f)
        {
            PlayerPrefs.SetFloat(key, f);
        }
        else
        {
            PlayerPrefs.SetInt(key, stored is bool b ? (b ? 1 : 0) : (int)stored);
        }
    }

    /// <summary>
    /// Reads the int, float or bool under key, or defaultValue when it is unset.
    /// </summary>
    public static T ResolveValue<T>(string key, T defaultValue)
    {
        object value = defaultValue;
        if (value is float f)
        {
            value = PlayerPrefs.GetFloat(key, f);
        }
        else if (value is bool b)
        {
            value = PlayerPrefs.GetInt(key, b ? 1 : 0) != 0;
        }
        else
        {
            value = PlayerPrefs.GetInt(key, (int)value);
        }
        return (T)value;
    }
}
