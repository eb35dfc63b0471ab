/*
 * Calls ManagerAll.Instance.change with 8 whenever this object becomes enabled.
 */
using UnityEngine;

public class EndEnable : MonoBehaviour {

    public EndEnable()
    {
    }
    void OnEnable()
    {
        ManagerAll.Instance.change(8);
    }
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
