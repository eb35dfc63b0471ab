/*
 * Reads gameplay input each frame while GameIsStart is true; the flag follows whether this
 * component is enabled. Up arrow or the left mouse button makes the player jump. Left tries to
 * heal and flashes the oo sprite when healing fails. The confirm keys toggle pause through BtnCrol
 * and the background music and flip the static gamepause flag.
 */
using UnityEngine;
using System.Collections;

public class playing : MonoBehaviour {

    public static bool GameIsStart;

    /// <summary>
    /// Static, set false in Start and flipped on each pause press; escape.pause reads it to decide
    /// whether continuing keeps time frozen.
    /// </summary>
    public static bool gamepause;

    public GameObject pase,add,oo;

    public AudioClip selectAudio;
    

	void OnEnable () {
        GameIsStart = true;


    }
    void OnDisable()
    {
        GameIsStart = false;
    }
    void Start()
    {
        gamepause = false;
    }

	
	// Update is called once per frame
	void Update () {
        if( !GameIsStart )
        {
            return;
        }

        //人物跳↑
        if( Input.GetKeyDown(KeyCode.UpArrow)|| Input.GetMouseButtonDown(0))
        {
            PlayerCrol.Instance.Jump();
            
        }

        //人物回血←
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            // Stop any running "no" flash and hide it, so a new press restarts it from the start
            // and a stopped one is not left showing.
            StopCoroutine("waitforno");
            oo.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            // Healing is skipped while time is frozen, after any flash has been cleared.
            if (Time.timeScale == 0)
            {
                return;
            }

            EffectMusicController.Instance.Play(selectAudio);

            StartCoroutine("waiteforADD");
            // Cure returns whether healing happened. On false, oo fades in to alpha 1, holds for
            // 0.8 s and fades out, about 1.2 s in all.
            bool cured = PlayerCrol.Instance.Cure();
            if (!cured)
            {
                StartCoroutine("waitforno");
            }
        }
        
        //暂停
        if (Input.GetKeyDown((KeyCode)10) || Input.GetKeyDown((KeyCode)23) || Input.GetKeyDown((KeyCode)66) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space))
        {EffectMusicController.Instance.Play(selectAudio);

            StartCoroutine("waiteforPause");

            BtnCrol.Instance.Pause();

            // Flips on every press, so gamepause alternates true and false with each pause key
            // press.
            if (!gamepause)
            {
                gamepause = true;
            }
            else
            {
                gamepause = false;
            }

           
            BackgroundMusicController.Instance.pause();
        }
	}

    System.Collections.IEnumerator waiteforADD()
    {
        yield return new WaitForSeconds(0.2f);
    }

    System.Collections.IEnumerator waiteforPause()
    {
        // Grows the pause button for 0.2 s as press feedback. WaitForSeconds uses scaled time, so
        // if Time.timeScale is 0 by then, the return to scale 1 waits until time runs again.
        pase.gameObject.transform.localScale = new Vector3(1.1f,1.1f,1.4f);
        yield return new WaitForSeconds(0.2f);
        pase.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }
    System.Collections.IEnumerator waitforno()
    {
       
        oo.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.1f);
        yield return new WaitForSeconds(0.1f);
        oo.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.2f);
        yield return new WaitForSeconds(0.1f);
        oo.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
        yield return new WaitForSeconds(0.1f);
        oo.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.8f);
        oo.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
        yield return new WaitForSeconds(0.1f);
        oo.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
    }


}
