using UnityEngine;

/// <summary>
/// On an enemy: counts it as a kill once its DamageManager destroys it at HP 0 or below; an enemy
/// that goes with its scene counts nothing.
/// </summary>
public class KillNotifier : MonoBehaviour {

    void OnDestroy() {
        KillCounter counter = FindObjectOfType<KillCounter>();
        if (counter && GetComponent<DamageManager>().HP <= 0) {
            counter.EnemyDead(1);
        }
    }
}
