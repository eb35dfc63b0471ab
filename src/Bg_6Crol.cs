/*
 * Slowly scrolls a far background layer along its local x axis while play runs and jumps it ahead
 * once the camera passes it. GameEventCrol events toggle isFunction. OnEnable stores the start
 * position, and OnDisable restores it and unsubscribes.
 */
using UnityEngine;

public class Bg_6Crol : MonoBehaviour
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
            // Equals 0.5 × (1 + speedAdd/3); speedAdd 3 gives 1 unit per second.
            transform.Translate(Vector3.right * (0.5f + cameracrol.speedAdd * 0.5f / 3f) * Time.deltaTime);
            // Once x + 7 is behind the camera, the layer advances 29.8 units.
            if (transform.position.x + 7f < cameracrol.position.x)
            {
                transform.position += new Vector3(2f * 14.9f, 0, 0);
            }
        }
    }
}
