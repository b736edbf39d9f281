/*
 * Click opens the loading panel and shows a fullscreen ad, then Invoke loads the Shop scene half a
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;
using Constants = Assets.Scripts.Constants.Constants;

public class LoadShop : MonoBehaviour {


    public MenuPanelManager MenuPanelManager;
    public Animator LoadingPanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Click()
    {
        MenuPanelManager.OpenPanel(LoadingPanel);
        AdsManager.ShowFullscreenAd();
        Invoke("LoadLevel", 0.5f);
    }

    void LoadLevel()
    {
        Application.LoadLevel(Constants.Scenes.Shop.ToString());
    }
}
