/*
 * Watches the player pass this large stake: being within 1.3 units horizontally and 0 to 2.5 above
 * flags a near pass, and once the stake is 1.5 behind unhit, one miss is stored and a flagged near
 * pass is rewarded once.
 */
using UnityEngine;

public class Stakelarge : MonoBehaviour 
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
		// Example: a player 2 above the stake at dis 1.0 is inside both bands, so the flag is set.
		if (dis < 1.3f && dis > -1.3f)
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
		if (dis < -1.5f && !isHitPlayer)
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
