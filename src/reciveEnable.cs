using UnityEngine;

public class reciveEnable : MonoBehaviour {

    /// <summary>
    /// Switches to state 7 whenever this object is enabled.
    /// </summary>
    void OnEnable()
    {
        ManagerAll.Instance.change(7);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
