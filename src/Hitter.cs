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


        // Both checks run, so a parent with both components gets the damage twice.
        if (transform.parent.gameObject.GetComponent<DamageManager>())
        {
            transform.parent.gameObject.GetComponent<DamageManager>().ApplyDamage(damage, hitPosition);
        }

        if (transform.parent.gameObject.GetComponent<PlayerDamage>())
        {
            transform.parent.gameObject.GetComponent<PlayerDamage>().ApplyDamage(damage, hitPosition);
        }
    }
}
