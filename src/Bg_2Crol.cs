/*
 * Scrolls a background layer along its local x axis while play runs and jumps it ahead once the
 * camera has passed it. Start, resume, pause and game-over events from GameEventCrol set
 * isFunction. OnEnable stores the start position, and OnDisable puts it back and drops the
 * subscriptions.
 */
using UnityEngine;

public class Bg_2Crol : MonoBehaviour
{
    public CameraCrol cameracrol;
    private Vector3 initialPosition;

    private bool isFunction;

    void Awake()
    {
        isFunction = false;
    }
    void Start()
    {

    }
    void OnEnable()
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

    void Update()
    {
        if (isFunction)
        {
            // Equals 2.3 × (1 + speedAdd/3), because 23/30 = 2.3/3; with speedAdd 3 the layer
            // moves 4.6 units per second.
            transform.Translate(Vector3.right * (2.3f + cameracrol.speedAdd * 23f / 30f) * Time.deltaTime);
            // Once x + 11 is behind the camera's x, the layer is moved 22 units forward.
            if (transform.position.x + 11f < cameracrol.position.x)
            {
                transform.position += new Vector3(22, 0, 0);
            }
        }
    }

}
