/*
 * Keeps a fence in place during play and moves it forward once the camera gets far enough past it.
 * GameEventCrol events toggle isFunction, so pause and game over stop the check. OnEnable stores
 * the start position, and OnDisable restores it and unsubscribes.
 */
using UnityEngine;

public class FenceCrol : MonoBehaviour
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
            // Once x + 15 is behind the camera, the fence jumps 33.96 units ahead.
            if (transform.position.x + 15f < cameracrol.position.x)
            {
                transform.position += new Vector3(2f * 16.98f, 0, 0);
            }
        }
    }
}
