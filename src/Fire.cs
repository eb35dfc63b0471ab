/*
 * Follows the player past this obstacle each frame: being within 1 unit horizontally and 0 to 2.2
 * above marks a near pass, and once the obstacle is more than 1 behind with no hit, it saves one
 * miss to PlayerPrefs and rewards a marked near pass once.
 */
using UnityEngine;

public class Fire : MonoBehaviour 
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
		// Find returns null unless an active object named Player exists, and .transform would then
		// throw.
		player = GameObject.Find("Player").transform;
		isPlayOnce = true;
		isHitPlayer = false;
		missScoreAdd = false;
		missAdd = false;
	}

	void Update () 
	{
		float dis = transform.position.x - player.position.x;
		if (dis < 1 && dis > -1)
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
		if (dis < -1f && !isHitPlayer)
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
