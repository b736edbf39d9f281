using UnityEngine;

/// <summary>
/// Forwards hits on a child collider to the damage components on its parent; a parent is required.
/// </summary>
public class Hitter : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ApplyDamage(int damage, Vector3 hitPosition)
    {


        // PlayerDamage is a DamageManager, so this one check serves an enemy and the player alike.
        if (transform.parent.gameObject.GetComponent<DamageManager>())
        {
            transform.parent.gameObject.GetComponent<DamageManager>().ApplyDamage(damage, hitPosition);
        }
    }
}
