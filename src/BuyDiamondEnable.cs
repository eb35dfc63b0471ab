/*
 * Calls ManagerAll.Instance.change with 4 each time this object is enabled.
 */
using UnityEngine;

public class BuyDiamondEnable : MonoBehaviour {

    public BuyDiamondEnable()
    {
    }
    void OnEnable()
    {
        ManagerAll.Instance.change(4);
    }
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
