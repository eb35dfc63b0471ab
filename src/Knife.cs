/*
 * A spinning knife that lines up with the player, waits until it is under 8 units ahead, then
 * moves left at 4 units per second; it flags a near pass in a 1-unit, ±1.5 window and counts a
 * miss 1.5 units behind, like the other obstacles.
 */
using UnityEngine;

public class Knife : MonoBehaviour 
{
	public bool isHitPlayer;
	private Transform player;
	private bool isPlayOnce;
	private bool missScoreAdd = false;
	private bool missAdd;
	private bool isAim;
	/// <summary>
	/// Each use from the pool starts anew, at rest; the pool places the knife after enabling it,
	/// so it aims on its first frame.
	/// </summary>
	void OnEnable()
	{
		player = GameObject.Find("Player").transform;
		rigidbody.velocity = Vector3.zero;
		isAim = true;
		isPlayOnce = true;
		isHitPlayer = false;
		missScoreAdd = false;
		missAdd = false;
	}

	void Update () 
	{
		// Runs once per enable. Example: a player at y -2.3 puts the knife at -1.7, and a player
		// at y 0.4 puts it at 0.4.
		if (isAim)
		{
			isAim = false;
			float y = player.position.y;
			if (y < - 1.7f)
				y = -1.7f;
			transform.position = new Vector3(transform.position.x, y, -1);
		}
		// 450 degrees a second about z, one and a quarter turns.
		transform.Rotate(Vector3.forward * 450f * Time.deltaTime);
		// The velocity is set once; from then on the knife moves left each frame.
		if (transform.position.x - player.position.x < 8 && isPlayOnce)
		{
			isPlayOnce = false;
			rigidbody.velocity = new Vector3(-4, 0, 0);
		}
		float dis = transform.position.x - player.position.x;
		if (dis < 1 && dis > -1)
		{
			float dnum = player.position.y - transform.position.y;
			if (dnum < 1.5f && dnum > -1.5f)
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
