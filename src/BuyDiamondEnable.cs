using UnityEngine;

public class BuyDiamondEnable : MonoBehaviour {

    /// <summary>
    /// An empty constructor; Unity creates MonoBehaviours itself.
    /// </summary>
    public BuyDiamondEnable()
    {
    }
    void OnEnable()
    {
      
    }
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
