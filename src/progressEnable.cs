using UnityEngine;

public class progressEnable : MonoBehaviour {

    /// <summary>
    /// Entering this screen stops gameplay input and switches to state 6.
    /// </summary>
    void OnEnable()
    {
        playing.GameIsStart = false;
        ManagerAll.Instance.change(6);
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
