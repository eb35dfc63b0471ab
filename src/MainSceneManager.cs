/*
 * Feeds obstacle segments, in a fixed level order, to the CreatObstacles component on the same
 * object. OnEnable subscribes to the GameEventCrol events, records the start positions of the
 * scene objects, parses every level segment once through XMLManager into datalist, and then starts
 * CreatParts. That coroutine refills the shared list from datalist whenever it is empty and passes
 * it to CreatPart every 0.4 seconds; GameOver stops the coroutine by name and clears the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
public class MainSceneManager : MonoBehaviour {


    /// <summary>
    /// Set by EditCreatParts to the segment it is reading, without the .xml extension, e.g.
    /// level1_4.
    /// </summary>
    public string rxml_name;
    public string wxml_name;
	public Transform player;
	public Transform camera;
	public Transform ground1;
	public Transform ground2;
	public Transform ground3;
	public Transform baffle;
	public Transform obstacles;
	public tk2dUIItem jumpBt;
	
	
	//角色的初始坐标
	private Vector3 playerPosition;
	//对象camera的初始坐标
	private Vector3 cameraPosition;
	//对象ground1的初始坐标
	private Vector3 ground1Positon;
	//对象ground2的初始坐标
	private Vector3 ground2Position;
	//对象ground3的初始坐标
	private Vector3 ground3Position;

    public List<Obstruction> list;
    /// <summary>
    /// Parsed segments indexed [group, segment], 4 by 6; a segment whose asset is missing holds an
    /// empty list.
    /// </summary>
    public List<Obstruction>[,] datalist;
	//角色在站立表演时的位置
    float heroStart_X;
	
    XMLManager xmlManager;
	

	
	void OnEnable(){
		GameEventCrol.GameStart += GameStart;
		GameEventCrol.GameOver += GameOver;
		GameEventCrol.GameResume += GameResume;
		GameEventCrol.GamePause += GamePause;
        // Seeds disorder_miss with 0 on first run only; an existing value is kept.
        if (!PlayerPrefs.HasKey("disorder_miss"))
        {
            PlayerPrefs.SetInt("disorder_miss", 0);
        }
        heroStart_X = player.position.x;
        playerPosition = player.position;
        cameraPosition = camera.position;
        ground1Positon = ground1.position;
        ground2Position = ground2.position;
        ground3Position = ground3.position;
        
        // The constructor loads all 24 level assets that InitDataList parses next, so this must
        // come before InitDataList, and both before the coroutine starts.
        xmlManager = new XMLManager();

        datalist = new List<Obstruction>[4, 6];
        list = new List<Obstruction>();
        InitDataList();
        // Started by name so that GameOver can stop it with the same string.
        StartCoroutine("CreatParts");

	}
	void OnDisable(){
		GameEventCrol.GameStart -= GameStart;
		GameEventCrol.GameOver -= GameOver;
		GameEventCrol.GameResume -= GameResume;
		GameEventCrol.GamePause -= GamePause;
		
	}
	void GameStart(){
	}
	void GameOver(){
		
		StopCoroutine("CreatParts");
        list.Clear();
	}
	void GameResume(){
	}
	void GamePause(){
	}
	
       
    
    
	void Start () {
	}
    void InitDataList()
    {
        for (int l = 0; l < 6; l++)
        {
            datalist[0,l] = xmlManager.ReadPartXmlInGame(0, l);
        }

        for (int l = 0; l < 6; l++)
        {
            datalist[1, l] = xmlManager.ReadPartXmlInGame(1, l);
        }

        for (int l = 0; l < 6; l++)
        {
            datalist[2, l] = xmlManager.ReadPartXmlInGame(2, l);
        }

        for (int l = 0; l < 6; l++)
        {
            datalist[3, l] = xmlManager.ReadPartXmlInGame(3, l);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI()
    {
    }
 
    /// <summary>
    /// Order is level0_0 to level0_5, then level1_0 to level1_5, then level2_0 to level2_5. After
    /// that, every refill picks group 2 or 3 (integer Random.Range excludes the upper bound) and
    /// segment 0 to 5. icount marks the active stage so each rollover fires once.
    /// </summary>
    IEnumerator CreatParts()
    {
        int ifirst = 0;
        int isecond = 0;
        int icount = 0;
        //关卡难度出现顺序
        //[level0_0,level0_1,level0_2,level0_3,level0_4,level0_5]
        //[level1_0,level1_1,level1_2,level1_3,level1_4,level1_5]
        //[level2_0,level2_1,level2_2,level2_3,level2_4,level2_5]
        //[level2或level3_随机]
        while (true)
        {
            if (list.Count == 0)
            {
                // Copies one obstruction per frame; an empty segment adds nothing, so the next
                // pass loads the following segment.
                foreach (Obstruction o in datalist[ifirst, isecond])
                {
                    list.Add(o);
                    yield return 0;
                }
                yield return 0;
               
                Debug.Log("读取完level" + ifirst+"_"+isecond );
                isecond++;
                if (isecond == 6 && icount==0)
                {
                    isecond = 0;
                    ifirst=1;
                    icount = 1;
                }
                if (ifirst ==1 && isecond == 6 && icount==1)
                {
                    ifirst = 2;
                    isecond = 0;
                    icount = 2;
                }
                if (ifirst ==2 && isecond == 6 && icount==2)
                {
                    icount = 3;
                    isecond = 0;
                }
                if (icount == 3 )
                {
                    isecond = UnityEngine.Random.Range(0, 6);
                    ifirst = UnityEngine.Random.Range(2, 4);
                }
            }
            
            // Runs on every pass, whether or not a segment was just loaded.
            yield return new WaitForSeconds(0.4f);
            GetComponent<CreatObstacles>().CreatPart(list);
            yield return 0;
        }
    }
    /// <summary>
    /// Reads segment files from Application.dataPath instead. The order is level0_0 to level0_5,
    /// then level0_1 to level0_5 again, then level1_0 to level1_5, then level2_0 to level2_5. After
    /// that it picks random segments of group 2 only, since ifirst stays 2 once icount is 3.
    /// </summary>
    IEnumerator EditCreatParts()
    {
        int ifirst = 0;
        int isecond = 0;
        int icount = 0;
        while (true)
        {
            if (list.Count == 0)
            {

                rxml_name = "level" + ifirst + "_" + isecond;
                list = xmlManager.ReadPartXml(rxml_name, list);

                isecond++;
                if (isecond == 6 && icount == 0)
                {
                    isecond = 1;
                    ifirst = 0;
                    icount = 1;
                }else if (isecond == 6 && icount == 1)
                {
                    isecond = 0;
                    ifirst = 1;
                    icount = 2;
                }
                if (ifirst == 1 && isecond == 6 && icount == 2)
                {
                    ifirst = 2;
                    isecond = 0;
                }
                if (ifirst == 2 && isecond == 6 && icount == 2)
                {
                    icount = 3;
                    isecond = 0;
                }
                if (icount == 3)
                {
                    isecond = UnityEngine.Random.Range(0, 6);
                }
            }

            yield return new WaitForSeconds(0.3f);
            GetComponent<CreatObstacles>().CreatPart(list);
        }
    }
}
