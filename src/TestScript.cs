/*
 * The test method toggles the SoundManager volume: a value within 0.01 of 1 becomes 0, and
 * anything else becomes 1.
 */
using UnityEngine;

public class TestScript : MonoBehaviour {

	// Use this for initialization
	public void Start () {
     
     }

    public void test() {

        if (System.Math.Abs(SoundManager.instance.GetSoundValue() - 1f) < 0.01f)
        {
            SoundManager.instance.SetSoundValue(0);
        }
        else
        {
            SoundManager.instance.SetSoundValue(1);
        }
    }
}
