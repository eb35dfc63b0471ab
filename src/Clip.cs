/*
 * Tracks the player passing this pooled obstacle: being within 1 unit horizontally and up to 2
 * above it flags a near pass, and once the obstacle is 1.5 behind with no hit, one miss is stored
 * and a flagged near pass is rewarded once.
 */
using UnityEngine;

public class Clip : MonoBehaviour 
{
	public bool isHitPlayer;
	private Transform player;
	private bool missScoreAdd = false;
	private bool missAdd;
	void Start () 
	{
		
	}
	
	void OnEnable()
	{
		player = GameObject.Find("Player").transform;
		missScoreAdd = false;
		isHitPlayer = false;
		missAdd = false;
	}

	void Update () 
	{
		float dis = transform.position.x - player.position.x;
		if (dis < 1 && dis > -1)
		{
			float dnum = player.position.y - transform.position.y;
			if (dnum < 2 && dnum > 0)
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
				// GetInt gives 0 for a missing key, so the first miss saves 1.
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
