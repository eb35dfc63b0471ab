/*
 * Makes a tk2d sprite blink with no end. OnEnable resets it to opaque white, then ColorChange0 and
 * ColorChange1 start each other in turn to lower and raise alpha.
 */
using UnityEngine;
using System.Collections;

public class NewsTip : MonoBehaviour
{
    public tk2dSprite sprite;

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
            // Steps of 0.1 every 0.02 s fade it out in about ten steps, roughly 0.2 s.
            sprite.color -= new Color(0, 0, 0, 0.1f);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("ColorChange0");
        }
        else
        {
            StartCoroutine("ColorChange1");
        }
    }
    /// <summary>
    /// Raises alpha until it reaches 1, then hands back to the fade-out.
    /// </summary>
    IEnumerator ColorChange1()
    {
        if (sprite.color.a < 1)
        {
            sprite.color += new Color(0, 0, 0, 0.1f);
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
