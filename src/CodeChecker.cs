/*
 * Compares the text typed into codeInput with fixed codes when CheckCode runs. One code adds
 * money, one resets BaseProfile and reloads the shop, and one grants a reward guarded by the
 * GetMoney flag. Eraser clears any notification two seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class CodeChecker : MonoBehaviour
{
    public InputField codeInput;
    public Text codeNotification;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CheckCode()
    {

        if (codeInput.text.Equals("BonusRulez!"))
        {

            BaseProfile.Money += 10000;
            codeInput.text = string.Empty;

        }
        else if (codeInput.text.Equals("ResetRulez!"))
        {

            // Resets every upgrade to level 1 and every weapon flag to false, then GunActivator
            // recomputes which guns are shown before the Shop scene reloads.
            BaseProfile.Money = 0;
            BaseProfile.GetMoney = false;
            BaseProfile.MachGun = false;
            BaseProfile.RockLaunch = false;
            BaseProfile.numbMain = 1;
            BaseProfile.HPup = 1;
            BaseProfile.Speedup = 1;
            BaseProfile.rateMain = 1;
            BaseProfile.HPregen = 1;
            BaseProfile.damageMain = 1;
            BaseProfile.rateMG = 1;
            BaseProfile.damageMG = 1;
            BaseProfile.spreadMG = 1;
            BaseProfile.rateRL = 1;
            BaseProfile.damageRL = 1;
            BaseProfile.seekerRL = 1;
            FindObjectOfType<GunActivator>().CheckActive();
            codeInput.text = string.Empty;
            Application.LoadLevel("Shop");

        }
        else if (codeInput.text.Equals("goldforthegoldgod") && !BaseProfile.GetMoney)
        {
            BaseProfile.Money += 500;
            // Once GetMoney is set, later entries of this code fall through to the Invalid message
            // until a reset clears the flag.
            BaseProfile.GetMoney = true;
            codeNotification.text = "Successful! +500 money!";
            codeInput.text = string.Empty;
            Invoke("Eraser", 2f);
        }
        else
        {
            codeNotification.text = "Invalid code!";
            Invoke("Eraser", 2f);
        }
    }

    private void Eraser()
    {
        codeNotification.text = string.Empty;
    }
}
