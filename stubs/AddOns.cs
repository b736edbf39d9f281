// Plain stand-ins for the add-on scripts that src/ uses (weapons, AI, damage and the ad service), not
// those add-ons: only the fields and calls that src/ and the example use.
using UnityEngine;

/// <summary>Health of a damageable object; destroys it at HP 0 or below.</summary>
public class DamageManager : MonoBehaviour
{
    public int HP;

    public void ApplyDamage(int damage, Vector3 hitPosition)
    {
        HP -= damage;
        if (HP <= 0) Destroy(gameObject);
    }
}

public class DamageBase : MonoBehaviour
{
    public int Damage;
}

public class Damage : DamageBase { }

public class WeaponLauncher : MonoBehaviour
{
    public float FireRate;
    public float Spread;
    public bool Seeker;
}

public class MoverMissile : MonoBehaviour
{
    public bool Seeker;
}

public class AILook : MonoBehaviour
{
    public float distanceToAttack;
}

public class AITankMover : MonoBehaviour
{
    public float loseAttentionTime;
}

/// <summary>An ad service, not rebuilt: it shows nothing and says that an ad was asked for.</summary>
public static class AdsManager
{
    public static void ShowFullscreenAd() => System.Console.WriteLine("(ad stand-in: a fullscreen ad was asked for)");
}
