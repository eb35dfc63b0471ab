using UnityEngine;
using System.Collections;

/// <summary>
/// Scrolls the camera right while a run is active and speeds up over time.
/// </summary>
public class CameraCrol : MonoBehaviour {
    
    public Vector3 position;

    public float speedAdd = 0;
    private bool isStart;
    
	void Start () {
        GameEventCrol.GameStart += GameStart;
        GameEventCrol.GameOver += GameOver;
        GameEventCrol.GamePause += GamePause;
        GameEventCrol.GameResume += GameResume;
        GameEventCrol.GameReplay += ReStart;
        isStart = false;
	}
    void GameStart()
    {
        // Each run adds a 0.5 bonus on top of the base speed of 3 to the 0 that GameOver left, so
        // the first step of a start dash, made before this, is kept.
        speedAdd += 0.5f;
        isStart = true;
        StartCoroutine("SpeedChange");
    }
    void GameOver()
    {
        isStart = false;
        speedAdd = 0f;
        StopCoroutine("SpeedChange");
    }
    void ReStart()
    {
        transform.position = new Vector3(0, 0, -10);
    }
    //继续
    void GameResume()
    {
        isStart = true;
        StartCoroutine("SpeedChange");
    }
    //暂停
    void GamePause()
    {
        isStart = false;
        StopCoroutine("SpeedChange");
    }
    //逐渐加速
    IEnumerator SpeedChange()
    {
        // Adds 0.00016 every 0.02 seconds (about 0.008 per second) until the bonus passes 6, so
        // top speed is about 9.
        if (speedAdd <= 6)
        {
            speedAdd += 0.00016f;
            yield return new WaitForSeconds(0.02f);
            // Restarts itself as a named coroutine so StopCoroutine("SpeedChange") in GamePause
            // can end the chain.
            StartCoroutine("SpeedChange");
        }
    }

    //GO
    void Update()
    {
        if(isStart){
            transform.Translate(Vector3.right * (3 + speedAdd) * Time.deltaTime);
            position = transform.position;
        }
    }
}
