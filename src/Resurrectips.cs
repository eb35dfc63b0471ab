/*
 * Handles the diamond revive prompt. Revive charges 20 stored diamonds, counts a revive and fires
 * GameResume, and does nothing with fewer than 20. Cancel hides the prompt and ends the run.
 */
using UnityEngine;

public class Resurrectips : MonoBehaviour {
	public static Resurrectips Instance;
    public GameObject ResurrectSence;       //复活ui
	void Start () 
    {
		Instance=this;
	}
	
   
	void Update () 
    {
	
	}
 
 	public void Resurrection_Btn(){
		if (PlayerPrefs.GetInt("diamonds")>=20){
			PlayerPrefs.SetInt("diamonds",PlayerPrefs.GetInt("diamonds")-20);
			PlayerPrefs.SetInt("resurrection",PlayerPrefs.GetInt("resurrection")+1);
			ResurrectSence.SetActive(false);
			GameEventCrol.TriggerGameResume();
		}

	}
	
	public void Cancle_Btn(){
			ResurrectSence.SetActive(false);
			SenceManager.Instance.GameEvent("GameOver");
	}
}
