using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current money every frame.
/// </summary>
public class Shop : MonoBehaviour {
    public Text moneyCount;
    // Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        moneyCount.text = BaseProfile.Money.ToString();

	}

}
