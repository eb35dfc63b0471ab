/*
 * Rotates the object one degree about z at each step while enabled.
 */
using UnityEngine;
using System.Collections;

public class Turn : MonoBehaviour {

    void Start()
    {
    
    }

    void OnEnable()
    {
        StartCoroutine("RoRa");
    }
    IEnumerator RoRa()
    {
       
            yield return new WaitForSeconds(0.02f);
            transform.eulerAngles += new Vector3(0, 0, 1);
            // Each run schedules the next, so rotation repeats until OnDisable stops it.
            StartCoroutine("RoRa");
      


    }
    void OnDisable()
    {
        StopCoroutine("RoRa");
    }
	void Update () 
    {
	
	}
}
