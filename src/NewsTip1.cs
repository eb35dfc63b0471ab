/*
 * Makes a tk2d sprite pulse slowly with no end. OnEnable sets it to opaque white, then two
 * coroutines start each other in turn to fade alpha down and back up.
 */
using UnityEngine;
using System.Collections;

public class NewsTip1 : MonoBehaviour
{
    tk2dSprite sprite;
    public GameObject festival;
	
	void Start () {
	    
	}
    void OnEnable()
    {
        sprite = GetComponent<tk2dSprite>();
        sprite.color = new Color(1, 1, 1, 1);
        StartCoroutine("ColorChange0");
    }
    IEnumerator ColorChange0()
    {
        if (sprite.color.a > 0)
        {
            // Steps of 0.025 every 0.02 s take about 40 steps, roughly 0.8 s, for each fade.
            sprite.color -= new Color(0, 0, 0, 0.025f);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("ColorChange0");
        }
        else
        {
            StartCoroutine("ColorChange1");
        }
    }
    IEnumerator ColorChange1()
    {
        if (sprite.color.a < 1)
        {
            sprite.color += new Color(0, 0, 0, 0.025f);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("ColorChange1");
        }
        else
        {
            StartCoroutine("ColorChange0");
        }
    }

	void Update () {
	    
	}
}
