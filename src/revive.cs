/*
 * While enabled it sets ManagerAll to index 7, and it sets index 5 when disabled. Any confirm key
 * calls Resurrection_Btn and then buy_siwangfuhuo on EasySDK.
 */
using UnityEngine;

public class revive : MonoBehaviour {

    void OnEnable()
    {
        ManagerAll.Instance.change(7);
    }
    void OnDisable()
    {
        ManagerAll.Instance.change(5);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown((KeyCode)10) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space))
        {
            Resurrection.Instance.Resurrection_Btn();
            EasySDK.Instance.buy_siwangfuhuo();
        }
	}
}
