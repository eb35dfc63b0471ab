/*
 * Scrolls a background layer along its local x axis while play runs and moves it forward once the
 * camera has left it behind. GameEventCrol events turn isFunction on or off, so pause and game
 * over stop it. OnEnable records the starting position, and OnDisable restores it and
 * unsubscribes.
 */
using UnityEngine;

public class Bg_3Crol : MonoBehaviour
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
            // Equals 2 × (1 + speedAdd/3); speedAdd 3 gives 4 units per second.
            transform.Translate(Vector3.right * (2f + cameracrol.speedAdd * 2f / 3f) * Time.deltaTime);
            // Once x + 7 is behind the camera, the layer jumps 15 units forward.
            if (transform.position.x + 7f < cameracrol.position.x)
            {
                transform.position += new Vector3(15f, 0, 0);
            }
        }
    }
}
