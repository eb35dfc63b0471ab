/*
 * Watches the player pass this hook: being within half a unit horizontally and 2 vertically on
 * either side flags a near pass, and getting half a unit past it unhit stores one miss and rewards
 * a flagged near pass once.
 */
using UnityEngine;

public class Hook : MonoBehaviour {
	public bool isHitPlayer;
	private Transform player;
	private bool isPlayOnce;
	private bool missScoreAdd = false;
	private bool missAdd;
	void Start () 
	{
		player = GameObject.Find("Player").transform;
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
		if (dis < 0.5f && dis > -0.5f)
		{
			float dnum = player.position.y - transform.position.y;
			if (dnum < 2 && dnum > -2)
			{
				if (!missScoreAdd)
				{
					missScoreAdd = true;
				}
			}
		}
		// This threshold equals the window's edge, so the flag set on the last frame inside the
		// window is still there when this branch first runs.
		if (dis < -0.5f && !isHitPlayer)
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
