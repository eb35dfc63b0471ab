/*
 * Watches the player pass this small stake: being within 0.9 horizontally and 0 to 2.2 above flags
 * a near pass, and once the stake is 1.2 behind unhit, one miss is stored and a flagged near pass
 * is rewarded once.
 */
using UnityEngine;

public class Stakesmall : MonoBehaviour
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
		if (dis < 0.9f && dis > -0.9f)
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
		// Example: at dis -1.1 the window is left but nothing counts; at -1.3 the miss is saved.
		if (dis < -1.2f && !isHitPlayer)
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
