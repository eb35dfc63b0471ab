/*
 * Subscribes an empty handler to GameEventCrol.GameStart while the object is enabled and
 * unsubscribes it when disabled.
 */
using UnityEngine;

public class MainCrol : MonoBehaviour {

	public GameObject res;

	void Start () 
    {
	
	}
	
	void OnEnable () 
    {
        GameEventCrol.GameStart += GameStart;
    }

    void GameStart()
    {
        
    }

    void OnDisable()
    {
        GameEventCrol.GameStart -= GameStart;
    }
	void Update () 
    {
	
	}
}
