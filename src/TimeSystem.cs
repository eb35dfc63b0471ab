/*
 * Tracks a life count that is kept in PlayerPrefs and regained over time: each loss is saved, and
 * one life returns for every ReLifeTime seconds since the stored Time_Last, up to MaxLife. Check
 * reads the saved values, credits whole elapsed periods and starts a once-per-second countdown.
 * When that countdown reaches zero, it adds a life and checks again. Life[5] is the icon that
 * flies from Life[0] to the given position on each loss.
 */
using UnityEngine;
using System;

public class TimeSystem : MonoBehaviour {

	static public TimeSystem instance;
	public int MaxLife;
	public int CurrentLife;
	public int ReLifeTime;
	public tk2dTextMesh CountDown;
	public tk2dTextMesh Lifes;
	long Time_Last;//最后一次损失生命值时间
	long Time_Left;//剩余时间
	long Time_Now;
	public tk2dClippedSprite[] Life;
	
	/// <summary>
	/// Uses the TimeSystem found in the scene, or creates one on a hidden object kept across scene
	/// loads.
	/// </summary>
	public static TimeSystem Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(TimeSystem)) as TimeSystem;
				if(instance ==  null)
				{
					GameObject gameObj = new GameObject();
					DontDestroyOnLoad(gameObj);
					gameObj.hideFlags = HideFlags.HideInHierarchy;
					instance = gameObj.AddComponent<TimeSystem>();
				}
			}
			return instance;
		}
	}
	
	void Awake () {
		// A zero "Times" key marks a first run, so lives start full.
		if(PlayerPrefs.GetInt("Times")==0)
		{
			PlayerPrefs.SetInt("Times",1);
			PlayerPrefs.SetInt("CurrentLife",MaxLife);
		}
		Check();
	}
	
	void OnEnable () {
		Check();
	}
	
	public void Lost(Vector3 position)//体力损失
	{
		Debug.Log("Lost!!!!!!!!");
		
		if(PlayerPrefs.GetInt("CurrentLife")>=1&&PlayerPrefs.GetInt("CurrentLife")<MaxLife)
		{
			
			// Life needs at least six entries.
			Life[5].gameObject.SetActive(true);
			Life[5].transform.position=Life[0].transform.position;
			LifeMove(position);
			PlayerPrefs.SetInt("CurrentLife",PlayerPrefs.GetInt("CurrentLife")-1);
			Check();
		}
		else
			if(PlayerPrefs.GetInt("CurrentLife")>=MaxLife)
		{
			// From full, the regain period starts at this loss, so Time_Last is stored here; below
			// full, the running period is kept.
			Life[5].gameObject.SetActive(true);
			Life[5].transform.position=Life[0].transform.position;
			LifeMove(position);
			PlayerPrefs.SetInt("CurrentLife",PlayerPrefs.GetInt("CurrentLife")-1);
			// Saved in whole seconds.
			PlayerPrefs.SetString("Time_Last",(System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond).ToString());
			Check();
		}
		else
			if(PlayerPrefs.GetInt("CurrentLife")<=0)
		{
			Debug.Log("体力不足！！");
		}
	}
	
	void LifeMove(Vector3 position)
	{
		iTween.MoveTo(Life[5].gameObject,iTween.Hash("position",position+new Vector3(0,0,-0.1f),"time",1,"easetype",iTween.EaseType.easeOutQuart,"oncompletetarget",gameObject,"oncomplete","DisAppear"));
	}
	void DisAppear()
	{
		Life[5].gameObject.SetActive(false);
	}
	public void Check ()
	{
		Debug.Log("check");
		CurrentLife=PlayerPrefs.GetInt("CurrentLife");
		Lifes.text=CurrentLife.ToString();
		if(PlayerPrefs.GetInt("CurrentLife")<MaxLife)
		{
				Time_Left=ReLifeTime-(System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond-long.Parse(PlayerPrefs.GetString("Time_Last")));
				if(Time_Left<1)
				{
					// Whole periods elapsed: 1300/600 gives 2 lives; regained lives cap at MaxLife.
					int a=(int)((ReLifeTime-Time_Left)/ReLifeTime);
					if(a+PlayerPrefs.GetInt("CurrentLife")>MaxLife)
					{
						PlayerPrefs.SetInt("CurrentLife",MaxLife);
					}
					else
					{
						PlayerPrefs.SetInt("CurrentLife",PlayerPrefs.GetInt("CurrentLife")+a);
					}
				}
			
				Debug.Log(Time_Left);
				if(Time_Left>=1)
				{
					// Cancelling first keeps repeated checks from stacking several countdowns.
					CancelInvoke();
					ShowTimeCountDown();
				}
				else
				{
					// Nothing is left to wait, so the period restarts from now; checking again shows
					// the regained lives and starts the next countdown.
					PlayerPrefs.SetString("Time_Last",(System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond).ToString());
					Check();
				}
		}
	}
	
	public void ShowTimeCountDown () 
	{
		InvokeRepeating("TimeCountDown",0,1.0f);
		
	}
	void TimeCountDown()
	{	
		if(Time_Left>=1)
		{
				Time_Left--;
				// Shown as minutes and seconds without padding, so 125 seconds reads 2:5.
				CountDown.text=(Time_Left/60%60).ToString()+":"+(Time_Left%60).ToString();//1秒执行1次
		}
		else//倒计时结束
		{		
			if(PlayerPrefs.GetInt("CurrentLife")<MaxLife)
			{
				// Adds one to the count read at the last check, then restarts the period from now
				// and checks again.
				PlayerPrefs.SetInt("CurrentLife",CurrentLife+1);
				PlayerPrefs.SetString("Time_Last",(System.DateTime.Now.Ticks/TimeSpan.TicksPerSecond).ToString());
				Check();
			}
		}
	}
}
