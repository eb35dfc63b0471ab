/*
 * Drives a two-entry menu of continue and quit, shown as a panel that is enabled and disabled.
 * OnEnable and OnDisable react to the scene index in ManagerAll.nowS: they toggle a LeftMask child
 * and, for index 5, hide the player sprites and later restore them. Update keeps a highlight index
 * x and the previous one, scaling the chosen entry to 1.2 and the previous one back to 1.
 * Confirming quit exits the application. Confirming continue resets the time scale, returns to the
 * scene or re-enables the start screen, and hides the panel.
 */
using UnityEngine;

public class escape : MonoBehaviour {

    /// <summary>
    /// Rebuilt in Start with index 0 as continue and 1 as quit; x and lastX index it, so they must
    /// stay 0 or 1.
    /// </summary>
    public GameObject[] selectList;
    public GameObject selectOutGame;
    public GameObject selectContiniu;
    public AudioClip selectAudio;
    private bool isSelecting;
    public int x;
    int lastX;

    void OnEnable()
    {
        if(ManagerAll.nowS == 2 || ManagerAll.nowS == 5 || ManagerAll.nowS == 9 || ManagerAll.nowS == 11)
        {
            gameObject.transform.FindChild("LeftMask").gameObject.SetActive(false);

            #region 第八关处理穿墙
            if(ManagerAll.nowS == 5)
            {
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                // Alpha 0 on the player and on its Sprint and WoundPaste children hides them while
                // the panel is up. OnDisable sets alpha back to 1 for the same scene index.
                player.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                player.transform.FindChild("Sprint").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                player.transform.FindChild("WoundPaste").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            }
            #endregion
        }
        else
        {
            gameObject.transform.FindChild("LeftMask").gameObject.SetActive(true);
        }

    }
    void OnDisable()
    {
        #region 第八关显示穿墙恢复
        if(ManagerAll.nowS == 5)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            player.gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            player.transform.FindChild("Sprint").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            player.transform.FindChild("WoundPaste").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }
        #endregion
    }
	// Use this for initialization
	void Start ()
    {
        isSelecting = false;

        selectList = new GameObject[2];
        //选项对应的数组
        selectList[1] = selectOutGame;
        selectList[0] = selectContiniu;
	}
	
	// Update is called once per frame
	void Update () {

        //选中选项

        if (!isSelecting && Input.GetKeyDown(KeyCode.DownArrow))
        {
            selectList[0].gameObject.transform.localScale = new Vector3(1.2f,1.2f,1);
            isSelecting = true;

            EffectMusicController.Instance.Play(selectAudio);
            return;
        }
        if (!isSelecting && Input.GetKeyDown(KeyCode.UpArrow))
        {
            selectList[1].gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1);
            isSelecting = true;

            EffectMusicController.Instance.Play(selectAudio);
        }

        //在选择上下改变选择项
        if (isSelecting && Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Wraps within two entries: up from 0 gives 1, and down from 1 gives 0.
            x--;
            if (x < 0)
            {
                x = 1;
               
            }
            selected();
        }
        if (isSelecting && Input.GetKeyDown(KeyCode.DownArrow))
        {
            x++;
            if (x > 1)
            {
                x = 0;
               

            }
            selected();
        }

        //确认按钮
        if (isSelecting)
        {
            if (Input.GetKeyDown((KeyCode)10) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space))
            {
                // The sound plays before either action, so it is heard even when quitting.
                EffectMusicController.Instance.Play(selectAudio);

                if(x == 1)
                {
                    // Runs before quitting or continuing, so the chosen entry is back at scale 1
                    // and selection mode is cleared for the next opening.
                    ThisReNew();
                    
                    Application.Quit();
                }
                else if(x == 0)
                {
                    ThisReNew();

                    pause();
                    print("ManagerAll.nowS" + ManagerAll.nowS);
                    print("ManagerAll.lastS" + ManagerAll.lastS);
                    // A lastS of -1 is treated as having no previous scene. In that case the
                    // startBG component on the object tagged tempstart is re-enabled instead of
                    // changing scene.
                    if(ManagerAll.lastS != -1)
                    {
                        ManagerAll.Instance.change(ManagerAll.nowS);
                    }
                    else
                    {
                        
                        var startsta = GameObject.FindGameObjectWithTag("tempstart");
                        startsta.gameObject.GetComponent<startBG>().enabled = true; 

                    }
                    
                    // Disabling the panel runs OnDisable, which restores the player sprites when
                    // nowS is 5.
                    gameObject.SetActive(false);
                }
            }
        }

	}

    public void setXY(int x)
    {
        this.x = x;
    }
    void ThisReNew()
    {
        selectList[x].gameObject.transform.localScale = new Vector3(1f, 1f, 1f);


        isSelecting = false;
    }
    void selected()
    {
        EffectMusicController.Instance.Play(selectAudio);

        selectList[lastX].gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        selectList[x].gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1f);

        lastX = x;
    }

    void pause()
    {
        // Any non-zero time scale becomes 0. From 0 it stays 0 while playing.gamepause is set and
        // otherwise goes back to 1, so continuing does not unfreeze a game the player paused.
        if(Time.timeScale != 0 )
        {
            Time.timeScale = 0;
        }
        else
        {
            if(playing.gamepause)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
            
        }

    }
}
