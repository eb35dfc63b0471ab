/*
 * Runs the revive countdown. On enable the progress bar starts full and shrinks by 1/150 every
 * 0.02 s, about three seconds in all. If it empties, the panel hides, GameData.tipTimes becomes 2
 * and Resurrect2 appears. The button spends one stored revive, stops the countdown and fires
 * GameResume.
 */
using UnityEngine;
using System.Collections;


public class Resurrection : MonoBehaviour
{
	public static Resurrection Instance;
    public tk2dClippedSprite progress;      //进度条
    public GameObject ResurrectSence;       //复活界面1
    public GameObject Resurrect2;       //复活界面2
    float length;                           //长度
	void Start () {
		Instance=this;
	}
	
	void OnEnable () 
    {
        StartCoroutine("Mystep");
        progress.ClipRect = new Rect(0f, 0f, 1f, 1f);
        length = 1f;
	
	}
    IEnumerator Mystep()
    {
        yield return new WaitForSeconds(0.02f);
        if (length >= 0f)
        {
            length -= (1f/150f);
            progress.ClipRect = new Rect(0f, 0f, length, 1f);
            	StartCoroutine("Mystep");
		}
		else{
			gameObject.SetActive(false);
			// With tipTimes at 2, the next time health reaches zero, Blooding ends the run instead
			// of offering a revive.
			GameData.Instance.tipTimes=2;
			Resurrect2.SetActive(true);
		}
    
    }
	
	//复活
	public void Resurrection_Btn(){
		PlayerPrefs.SetInt("resurrectionNum",PlayerPrefs.GetInt("resurrectionNum")-1);
		PlayerPrefs.SetInt("resurrection",PlayerPrefs.GetInt("resurrection")+1);
		StopCoroutine("Mystep");
		ResurrectSence.SetActive(false);
		GameEventCrol.TriggerGameResume();

	}
	
	void Update () 
    {
	
	}
}
