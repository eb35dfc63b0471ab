/*
 * Slowly scrolls a background layer along its local x axis during play and jumps it ahead when the
 * camera passes it. GameEventCrol start and resume set isFunction, while pause and game over clear
 * it. OnEnable keeps the start position, and OnDisable resets to it and unsubscribes.
 */
using UnityEngine;

public class Bg_4Crol : MonoBehaviour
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
            // Equals 1 × (1 + speedAdd/3); speedAdd 3 gives 2 units per second.
            transform.Translate(Vector3.right * (1f + cameracrol.speedAdd * 1f / 3f) * Time.deltaTime);
            // Once x + 12.8 is behind the camera, the layer advances 34.5 units.
            if (transform.position.x + 12.8f < cameracrol.position.x)
            {
                transform.position += new Vector3(2f * 17.25f, 0, 0);
            }
        }
    }
}
