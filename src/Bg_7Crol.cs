/*
 * Keeps a background layer in place and, while play runs, moves it ahead when the camera has
 * passed it. isFunction follows the GameEventCrol start, resume, pause and game-over events.
 * OnEnable saves the start position, and OnDisable restores it and unsubscribes.
 */
using UnityEngine;

public class Bg_7Crol : MonoBehaviour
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
            // There is no per-frame movement, only the wrap. Once x + 10 is behind the camera, the
            // layer leaps 19.2 units ahead.
            if (transform.position.x + 10f < cameracrol.position.x)
            {
                transform.position += new Vector3(2 * 9.6f, 0, 0);
            }
        }
    }
}
