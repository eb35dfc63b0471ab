/*
 * Tracks the player past this grid: being within 2.1 units horizontally and 0 to 2.2 above flags a
 * near pass, and once the grid is more than 2.5 behind with no hit, one miss is saved and a
 * flagged near pass is rewarded once.
 */
using UnityEngine;

public class Powergrid : MonoBehaviour 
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
		if (dis < 2.1f && dis > -2.1f)
		{
			float dnum = player.position.y - transform.position.y;
			if (dnum < 2.2f && dnum > 0)
			{
				if (!missScoreAdd)
				{
					missScoreAdd = true;
				}
			}
		}
		// A gap of 0.4 past the window: at dis -2.3 the player has left the window, but nothing is
		// counted yet.
		if (dis < -2.5f && !isHitPlayer)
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
