/*
 * A hook that bobs as the player nears: each frame it flags a near pass within half a unit
 * horizontally and 2 vertically, starts the bob once per enable, and stores one miss and any
 * near-pass reward after the player gets half a unit past it unhit.
 */
using UnityEngine;

public class HookMove : MonoBehaviour {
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
		// A hook from the pool starts anew: unhit, and without the bob of its last use.
		iTween.Stop(gameObject);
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
		// Example: hook at x 14, player at x 9.5 gives dis 4.5, so the tween starts, and clearing
		// isPlayOnce blocks a second one.
		if(dis < 5 && isPlayOnce)
		{
			isPlayOnce = false;
			iTween.MoveBy(gameObject, iTween.Hash("y", -1.2f, "time", 0.5f, 
			                                      "speed", 1, "easetype", iTween.EaseType.linear,
			                                      "looptype", iTween.LoopType.pingPong)); 			
		}
		// Uses the same half-unit edge as the window above, so the near-pass flag cannot lapse
		// before it is read.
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
