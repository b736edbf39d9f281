/*
 * Extends DamageManager for the player. Start raises HP by the HPup upgrade and sets the regen
 * interval from HPregen. Update mirrors HP to the slider and text, and it regenerates while HP is
 * below the starting maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerDamage : DamageManager
{
    private float hpRegenTimer;
    private float timeRegen;
    public Slider hpSlider;
    private int maximum;
    private bool canRegen;
    public Text maxHp;
    public Text currentHp;
   

    // Use this for initialization
    void Start()
    {
       
        // HPregen 3 gives 0.7 seconds per tick, and at level 1 regeneration is off.
        timeRegen = 1f -0.1f * BaseProfile.HPregen;
        if (BaseProfile.HPregen != 1)
        {
            canRegen = true;
        }
        else {
            canRegen = false;
        }
        
        HP += (200 * BaseProfile.HPup);
        maximum = HP;
        // Shown values are HP divided by 10 with integer division.
        maxHp.text = (HP / 10).ToString();
        hpSlider.maxValue = HP;

    }

    // Update is called once per frame
    void Update()
    {
        hpSlider.value = HP;
        currentHp.text = (HP / 10).ToString();
        if ((HP < maximum) && (canRegen))
        {
            if (hpRegenTimer > 0)
            {
                // The timer starts at 0, so the first tick after taking damage applies at once.
                hpRegenTimer -= Time.deltaTime;
            }
            if (hpRegenTimer <= 0)
            {
                // Adds 10 per tick, never past maximum.
                HP = System.Math.Min(HP + 10, maximum);
                hpRegenTimer = timeRegen;
            }
        }
    }

    void OnDestroy()
    {
          
    }
    
}
