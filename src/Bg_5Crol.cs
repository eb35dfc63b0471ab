/*
 * Keeps a background layer in place and, during play, moves it forward whenever the camera gets
 * far enough past it. isFunction follows the GameEventCrol events, so pause and game over stop the
 * check. OnEnable records the start position, and OnDisable restores it and unsubscribes.
 */
using UnityEngine;

public class Bg_5Crol : MonoBehaviour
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
            // There is no scrolling here, only the wrap. Once x + 12 is behind the camera's x, the
            // layer leaps 25 units forward.
            if (transform.position.x + 12f < cameracrol.position.x)
            {
                transform.position += new Vector3(2f * 12.5f, 0, 0);
            }
        }
    }
}
