/*
 * Watches the player pass this upper wheel: being within 2.5 horizontally and up to 2.8 below it
 * flags a near pass, and once the wheel is 3 behind unhit, one miss is saved and a flagged near
 * pass is rewarded once.
 */
using UnityEngine;

public class WheelUp : MonoBehaviour 
{
	public bool isHitPlayer;
	private Transform player;
	private bool isPlayOnce;
	private bool missScoreAdd = false;
	private bool missAdd;
	void Start () 
	{
	
	}
	
	void OnEnable()
	{
		player = GameObject.Find("Player").transform;
		isPlayOnce = true;
		isHitPlayer = false;
		missScoreAdd = false;
		missAdd = false;
	}

	void Update () 
	{
		float dis = transform.position.x - player.position.x;
		if (dis < 2.5f && dis > -2.5f)
		{
			float dnum = player.position.y - transform.position.y;
			// Negative dnum means the player is below the wheel, the reverse of the other
			// obstacles.
			if (dnum > -2.8 && dnum < 0)
			{
				if (!missScoreAdd)
				{
					missScoreAdd = true;
				}
			}
		}
		if (dis < -3 && !isHitPlayer)
		{
			if (!missAdd)
			{
				missAdd = true;
				int miss = PlayerPrefs.GetInt("disorder_miss");
				PlayerPrefs.SetInt("disorder_miss",++miss);
			}
			if(missScoreAdd)
			{
				missScoreAdd = false;
				player.GetComponent<PlayerCrol>().MissScoreAdd();
			}
		}
	}
}
