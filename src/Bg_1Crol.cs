/*
 * Scrolls a background layer along its local x axis while play runs and jumps it forward once the
 * camera is far enough past it. The GameEventCrol events toggle isFunction, so pause and game over
 * freeze it. OnEnable saves the start position, and OnDisable restores it and unsubscribes.
 */
using UnityEngine;

public class Bg_1Crol : MonoBehaviour {
    public CameraCrol cameracrol;
    private Vector3 initialPosition;
	private bool isFunction;
	
    void Awake() {
		isFunction = false;
    }
    void Start () {
		
	}
    void OnEnable ()
    {
        initialPosition = transform.position;
        GameEventCrol.GameStart += GameStart;
        GameEventCrol.GameOver += GameOver;
        GameEventCrol.GamePause += GamePause;
        GameEventCrol.GameResume += GameResume;
    }
    void OnDisable()
    {
        transform.position = initialPosition;
        GameEventCrol.GameStart -= GameStart;
        GameEventCrol.GameOver -= GameOver;
        GameEventCrol.GamePause -= GamePause;
        GameEventCrol.GameResume -= GameResume;
    }
	void GameStart()
	{
		isFunction = true;
	}
	void GameOver()
	{
		isFunction = false;
	}
	void GameResume()
	{
		isFunction = true;
	}
	void GamePause()
	{
		isFunction = false;
	}

	void Update () {
		if (isFunction) {
			// Speed is 2.8 × (1 + speedAdd/3), since 840/900 = 2.8/3; speedAdd 3 gives 5.6 units
			// per second.
			transform.Translate (Vector3.right * (2.8f + cameracrol.speedAdd * (840f / 900f)) * Time.deltaTime);
			// When x + 12.8 falls behind the camera, the layer leaps 25.4 units ahead.
			if (transform.position.x + 12.8f < cameracrol.position.x) {
				transform.position += new Vector3 (2f * 12.7f, 0, 0);
			}
		}
	}

}
