/*
 * Plays a short splash on start: the icon sprite fades in through stepped alpha values, holds,
 * dips once and is hidden, and then the title pops in. IsLoading is static, so other scripts can
 * read it; it is true from Start until the coroutine's last step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ICON : MonoBehaviour {
    public GameObject icon1;
    public GameObject title;
    public static bool IsLoading;

	// Use this for initialization
	void Start ()
    {
        IsLoading = true;
        icon1.gameObject.SetActive(false);
        title.gameObject.SetActive(false);
        // Started by name, so a StopCoroutine call with the same string can stop it.
        StartCoroutine("waiteicon");
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator waiteicon()
    {
        icon1.gameObject.SetActive(true);

        // Alpha 0.1, then 0.6, then 1 gives a quick fade in. The title appears after 0.1 + 0.1 +
        // 1.2 + 0.1 = 1.5 s, and IsLoading clears 0.1 s later, at 1.6 s.
        icon1.gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.1f);
        yield return new WaitForSeconds(0.1f);

        icon1.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
        yield return new WaitForSeconds(0.1f);

        icon1.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(1.2f);

        icon1.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.5f);
        yield return new WaitForSeconds(0.1f);

        icon1.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);

        icon1.gameObject.SetActive(false);

        title.gameObject.SetActive(true);
        // Scale is zero for one 0.1 s wait and then 1, so the title pops in instead of showing at
        // once.
        title.gameObject.transform.localScale = Vector3.zero;
        yield return new WaitForSeconds(0.1f);

        title.gameObject.transform.localScale = new Vector3(1, 1, 1);
        IsLoading = false;
    }

}
