/*
 * Counts the kills reported through EnemyDead, and once the level's quota is met, Update completes
 * the level and pays a reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class KillCounter : MonoBehaviour {

    public int killedEnemy;
    public Text killCount;
    public int needKill;
    private UIGame uiGame;
    public Text mission;
    private bool completionPending;

	void Start () {
        // The quota grows with the level, so level 3 needs 2 + 6 = 8 kills.
        needKill = 2 + MApplication.CurrentLevel * 2;
	    uiGame = FindObjectOfType<UIGame>();
        mission.text = needKill.ToString();
        completionPending = true;
	}

    public void EnemyDead(int count) {
        killedEnemy += count;
        killCount.text = killedEnemy.ToString();
    }
	// Update is called once per frame
	void Update () {
	    // completionPending makes completion and the reward happen only once.
	    if ((killedEnemy >= needKill) && completionPending)
	    {
	        uiGame.Complete(true, 3);
            // The reward at level 3 is 40 + 30 = 70.
            BaseProfile.Money += 40 + 10*MApplication.CurrentLevel;
	        completionPending = false;
	    }
	}
}
