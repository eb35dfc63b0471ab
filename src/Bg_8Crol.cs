/*
 * Moves a layer along its negative local x axis while play runs and jumps it ahead once the camera
 * gets past it. GameEventCrol events toggle isFunction. OnEnable saves the start position, and
 * OnDisable restores it and unsubscribes.
 */
using UnityEngine;

public class Bg_8Crol : MonoBehaviour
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
            // Moves at 2 × (1 + speedAdd/3), but leftward; speedAdd 3 gives 4 units per second.
            transform.Translate(-Vector3.right * (2f + cameracrol.speedAdd * 2f / 3f) * Time.deltaTime);
            // Once x + 12.8 is behind the camera, the layer advances 25.6 units.
            if (transform.position.x + 12.8f < cameracrol.position.x)
            {
                transform.position += new Vector3(2f * 12.8f, 0, 0);
            }
        }
    }
}
