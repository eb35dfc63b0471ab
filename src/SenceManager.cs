/*
 * Switches between the title, main and end screens behind a fading overlay. GameEvent raises the
 * overlay's alpha from 0 to 1 and then dispatches on the event string. GameOver and GameReStart
 * fade it back down, and GameEventEnd hides the overlay and loading sprite. The screens change
 * only while the overlay is fully opaque, and the GameEventCrol events are raised along the way.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SenceManager : MonoBehaviour {


    public static SenceManager instance;

    public GameObject title_obj;
    public GameObject main_obj;
    public GameObject main;
    public GameObject end_obj;

    public tk2dSprite senceTurn_Bg;
    public tk2dSprite loading;



    private static Dictionary<string, int> dw;

    public static SenceManager Instance
    {
        get
        {
            if (instance == null)
            {
                // If none is in the scene, a hidden container that survives scene loads is
                // created. Its fields are unset, so its scene-object references would be null.
                instance = FindObjectOfType(typeof(SenceManager)) as SenceManager;

                if (instance == null)
                {
                    GameObject container = new GameObject();
                    DontDestroyOnLoad(container);
                    container.hideFlags = HideFlags.HideInHierarchy;
                    instance = container.AddComponent<SenceManager>();
                }
            }
            return instance;
        }
    }

    // 转场设置
    public void GameEvent(string gameStr)
    {
        SenceTurn_1(gameStr);
    }

    public void GameStart()
    {
        print("ggggg");
        loading.gameObject.SetActive(true);
        StartCoroutine("LoadING");
    }
    IEnumerator LoadING()
    {
        yield return new WaitForSeconds(0.1f);
        title_obj.SetActive(false);
        main_obj.SetActive(true);
        // TriggerGameStart is raised only after the main objects are active. The overlays are
        // hidden 0.1 s later.
        main.SetActive(true);
        GameEventCrol.TriggerGameStart();
        yield return new WaitForSeconds(0.1f);
        GameEventEnd();
    }
    void GameOver()
    {
        // Listeners hear GameOver before the main objects are deactivated.
        GameEventCrol.TriggerGameOver();
        main_obj.SetActive(false);
        end_obj.SetActive(true);
        main.SetActive(false);
        StartCoroutine("SenceTurn_0");
    }
    void GameReStart()
    {
        end_obj.SetActive(false);
        title_obj.SetActive(true);
        StartCoroutine("SenceTurn_0");
        GameEventCrol.TriggerGameReplay();
    }
    void SenceTurn_1(string gameStr)
    {
        senceTurn_Bg.gameObject.SetActive(true);
        // Alpha restarts at 0 on every call, whatever it was before.
        senceTurn_Bg.color=new Color(1,1,1,0);
        StartCoroutine("TurnTo_1", gameStr);
    }
    IEnumerator SenceTurn_0()
    {
        if (senceTurn_Bg.color.a > 0)
        {
            // Lowers alpha by 0.04 every 0.02 s, about 25 steps or half a second from full. The
            // coroutine restarts itself by name until alpha reaches 0, then hides the overlays.
            senceTurn_Bg.color -=new Color(0,0,0, 0.04f);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("SenceTurn_0");
        }
        else
        {
            GameEventEnd();
        }
    }
    IEnumerator TurnTo_1(string gameStr)
    {
        if (senceTurn_Bg.color.a<1)
        {
            senceTurn_Bg.color += new Color(0, 0, 0, 0.04f);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("TurnTo_1", gameStr);
        }
        else
        {
            // Reached once alpha is no longer below 1. An unlisted string matches no case and
            // leaves the overlay fully opaque.
            switch (gameStr)
            {
                case "GameOver":
                    GameOver();
                    break;
                case "GameStart":
                    GameStart();
                    break;
                case "GameReStart":
                    GameReStart();
                    break;
            }
        }
    }

    void GameEventEnd()
    {
        loading.gameObject.SetActive(false);
        senceTurn_Bg.gameObject.SetActive(false);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
