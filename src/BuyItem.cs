/*
 * Sells one upgrade level stored in BaseProfile under baseProfileName, and that level defaults to
 * 1. Update recomputes the price and the label every frame, and Buy charges that cached price, so
 * Buy relies on UpdatePrice having run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyItem : MonoBehaviour
{
    public string baseProfileName;
    public int maxUpgrade;
    public int startPrice;
    public Text priceText;

    private int currentPrice;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        UpdatePrice();
    }


    public void Buy()
    {
        if ((BaseProfile.Money >= currentPrice) && (BaseProfile.ResolveValue<int>(baseProfileName, 1) < maxUpgrade))
        {
            BaseProfile.Money -= currentPrice;
            BaseProfile.StoreValue(BaseProfile.ResolveValue<int>(baseProfileName, 1) + 1, baseProfileName);
        }
    }

    public void UpdatePrice()
    {
        // Price scales with the current level, so startPrice 100 at level 3 costs 300.
        currentPrice = startPrice*BaseProfile.ResolveValue<int>(baseProfileName,1);
        if (BaseProfile.Money >= currentPrice)
        {
            priceText.color = Color.green;
        }
        else
        {
            priceText.color = Color.red;
        }
        // This check runs after the money check, so a maxed item shows a red "MAX" whatever the
        // balance.
        if (BaseProfile.ResolveValue<int>(baseProfileName, 1) >= maxUpgrade)
        {
            priceText.color = Color.red;
            priceText.text = "MAX";
        }
        else
        {
            priceText.text = ("Price: " + currentPrice.ToString());
        }
    }
}
