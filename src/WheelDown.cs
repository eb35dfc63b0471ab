/*
 * Watches the player pass this lower wheel: being within 1.5 horizontally and 0 to 2.5 above flags
 * a near pass, and once the wheel is 3 units behind unhit, one miss is stored and a flagged near
 * pass is rewarded once.
 */
using UnityEngine;

public class WheelDown : MonoBehaviour 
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

		if (dis < 1.5f && dis > -1.5f)
		{
			float dnum = player.position.y - transform.position.y;
			if (dnum < 2.5f && dnum > 0)
			{
				if (!missScoreAdd)
				{
					missScoreAdd = true;
				}
			}
		}
		// The wide 1.5-unit gap after the window delays counting until the player is well past.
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
