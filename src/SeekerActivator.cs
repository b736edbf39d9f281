/*
 * At Start, sets Seeker on this object's WeaponLauncher and MoverMissile, whichever are present.
 * It is true when the upgrade under baseProfileName is at any level other than its default of 1,
 * and false at level 1.
 */
using UnityEngine;


public class SeekerActivator : MonoBehaviour
{
    public string baseProfileName;
    // Use this for initialization
    void Start()
    {

        if (BaseProfile.ResolveValue<int>(baseProfileName, 1) != 1)
        {

            // Each component is checked separately, so this works on a launcher, a missile, or an
            // object with both.
            if (gameObject.GetComponent<WeaponLauncher>())
                gameObject.GetComponent<WeaponLauncher>().Seeker = true;
            
            if (gameObject.GetComponent<MoverMissile>())
                gameObject.GetComponent<MoverMissile>().Seeker = true;

        }

        else {
            if (gameObject.GetComponent<WeaponLauncher>())
                gameObject.GetComponent<WeaponLauncher>().Seeker = false;

            if (gameObject.GetComponent<MoverMissile>())
                gameObject.GetComponent<MoverMissile>().Seeker = false;
        }

      


    }

    // Update is called once per frame
    void Update()
    {

    }

}
