/*
 * Tracks a run's health, score and coins, and drives the health bar. OnEnable resets the counters,
 * adds the DataCrol bonuses, scales health and the bar in Check, and subscribes to GameEventCrol.
 * The Blooding and DistanceDisplay coroutines then run from GameStart until a pause or game over.
 * PlayerCrol passes hits, pickups and misses in through the public methods. The first time health
 * reaches zero, the game pauses and a revive panel chosen by tipTimes appears. GameOver copies
 * score, coins and distance into datacrol.
 */
using UnityEngine;
using System.Collections;
public class GameData : MonoBehaviour
{


	#region 单例
    public static GameData instance;  
    public PlayerCrol play;
    public int tipTimes;      //游戏结束，复活提示次数  
    public float physical;                //血
    public float physcial_inital;         //血量基础值
    public float performance_add; //基础分数
    /// <summary>
    /// Distance-driven part of the drain, recomputed by DistanceDisplay about three times a second.
    /// </summary>
    float bloodingSpeed;                //血腥速度
    private float performance;          //分数
    private float distance;             //总距离
    private	float bloodingSpeedAdd;                    //血腥速度 系数和
	public DataCrol datacrol;



    /// <summary>
    /// Looks for an existing GameData in the scene first. Only when none is found does it create a
    /// hidden object that survives scene loads. The result is cached in the static field.
    /// </summary>
    public static GameData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(GameData)) as GameData;
                if (instance == null)
                {
                    GameObject go = new GameObject();
                    DontDestroyOnLoad(go);
                    go.hideFlags = HideFlags.HideInHierarchy;
                    instance =go.AddComponent<GameData>();
					
                }
            }
            return instance;
        }
    }
	#endregion

    //引用
    public GameObject camera;            //镜头
    public GameObject ResurrectSence;    //复活界面输出
    public GameObject Resurrect1;        //复活界面1
    public GameObject Resurrect2;        //复活界面2
    public GameObject physicalBgSprite;  //体力范围

    private bool isStart;                 //如果游戏开始
     
     
    public tk2dClippedSprite physical_sprite;   //体力条计算
    private int blood_money;                     //吸血获得钱数
    private int money_add;                       //钱加成
    private int missAdd;                         //miss加成
    public tk2dTextMesh score_font;              //分数Font
    public tk2dTextMesh scoreTime;              //miss加成时间
    public tk2dTextMesh bloodMoneyTime;          //钱获取加成时间
    private float bloodingAdd;                   //血腥速度加成减载


    /// <summary>
    /// Dereferences datacrol, the text meshes and the sprites, so they must all be assigned. Health
    /// starts at 80 before Check scales it.
    /// </summary>
    void OnEnable()
    {
		moneyAddEndTime=0;      //时间1（吸血模块的时间）
		missAddEndTime=0;		//时间2（miss模块的时间）

		tipTimes = 0;
        performance = 0;
        blood_money = 0;
        money_add = 1;
        missAdd = 1;
        bloodingAdd = 0;


        physical = 80;
        bloodMoneyTime.gameObject.SetActive(false);
        scoreTime.gameObject.SetActive(false);
        missTimes.gameObject.SetActive(false);
        isStart = false;
        score_font.text = performance.ToString("f0");
        GameEventCrol.GameStart += GameStart;
        GameEventCrol.GameOver += GameOver;
        GameEventCrol.GamePause += GamePause;
        GameEventCrol.GameResume += GameResume;


       // Each bonus is the DataCrol base value plus its _chicken value. Together they set score
       // gain, drain reduction, cure strength and cure cooldown for the run.
       performance_add=datacrol.performance_addtion+datacrol.performance_addtion_chicken;
       bloodingSpeedAdd=datacrol.physical_loss+datacrol.physical_loss_chicken;
       skillEffectAdd=datacrol.skill_effect+datacrol.skill_effect_chicken;
       skillCdAdd=datacrol.skill_cd+datacrol.skill_cd_chicken;

        
       //起始分数和吸血速度加载
       scoreTime.gameObject.SetActive(false);
       bloodMoneyTime.gameObject.SetActive(false);
       Check();

    }
	
	void Check(){
			 // Health scales with performance_add. With 0.5, health becomes 80 × 1.5 = 120 and
			 // both bars stretch to 120 / 80 = 1.5 times their width. A second Check without
			 // resetting physical would multiply it again.
			 physical*=1+performance_add;
			 physcial_inital=physical;
			 print(physcial_inital);
			 physical_sprite.transform.localScale=new Vector3(physcial_inital/80,1,1);
			 physicalBgSprite.transform.localScale=new Vector3(physcial_inital/80,1,1);
			//播放BGM
			BackgroundMusicController.Instance.Play(MainBgMusic);
	}

    void OnDisable()
    {
        isStart = false;
        GameEventCrol.GameStart -= GameStart;
        GameEventCrol.GameOver -= GameOver;
        GameEventCrol.GamePause -= GamePause;
        GameEventCrol.GameResume -= GameResume;
    }

    void Updata()
    {
        
    }
    #region 游戏状态
    /// <summary>
    /// The coroutines are started by name so GameOver and GamePause can stop them with the same
    /// strings.
    /// </summary>
    void GameStart()
    {
        isStart = true;
        StartCoroutine("Blooding");
        StartCoroutine("DistanceDisplay");
    }

    void GameOver()
    {
        StopCoroutine("Blooding");
        StopCoroutine("DistanceDisplay");
        isStart = false;
        datacrol.score = (int)performance;
        datacrol.money = blood_money;
        // Distance is the camera's x position at this moment, truncated to an int.
        distance = camera.transform.position.x;
        datacrol.distance = (int)distance;
    }

    /// <summary>
    /// Revive restores full health and restarts the drain. Each bonus timer restarts only if it was
    /// running (moneyAddEndTime or missAddEndTime not 0) with the seconds it had left at the pause.
    /// </summary>
    void GameResume()
    {
		
		physical=physcial_inital;
        StartCoroutine("Blooding");
        StartCoroutine("DistanceDisplay");
		if (moneyAddEndTime !=0){
			// Example: a money timer due to end at 50 s and paused at 42.5 s restarts with 7.5 s.
			// MoneyAddTime splits that into 0.5 s and then 7 whole seconds.
			StartCoroutine("MoneyAddTime",moneyAddEndTime-pauseTime);
		}
		
		if (missAddEndTime!=0){
			StartCoroutine("MissAddTime",missAddEndTime-pauseTime);
		}
		
		

		//播放BGM
		BackgroundMusicController.Instance.Play(MainBgMusic);
		
    }

    /// <summary>
    /// pauseTime records when the pause began, so GameResume can work out how long each bonus timer
    /// had left.
    /// </summary>
    void GamePause()
    {
        StopCoroutine("Blooding");
        StopCoroutine("DistanceDisplay");
        StopCoroutine("MoneyAddTime");
        StopCoroutine("MissAddTime");
        pauseTime=Time.time;
    }

    #endregion

	//音乐组件
	public AudioClip MainBgMusic;
	public AudioClip DieAudio;
	public AudioClip BloodAudio;
	public AudioClip PropAudio;


	#region 游戏数据改变
    //血条
    IEnumerator Blooding()
    {
		// Each tick removes (0.02 + bloodingSpeed) × (1 − bloodingSpeedAdd − bloodingAdd), redraws
		// the bar, and starts a fresh Blooding 0.02 s later. Example: bloodingSpeed 0.1, bonus 0.1
		// and bandage 0.25 give 0.12 × 0.65 = 0.078 per tick.
		if(physical>0){
			physical -= (0.02f + bloodingSpeed) * (1-  bloodingSpeedAdd - bloodingAdd);
		
	        physical_sprite.ClipRect = new Rect(0f, 0f, physical / physcial_inital, 1f);
	
	        yield return new WaitForSeconds(0.02f);
			StartCoroutine("Blooding");
		}
	        
		else{
			//停止播放BGM
			BackgroundMusicController.Instance.Stop();
			//播放死亡音效
			EffectMusicController.Instance.Play(DieAudio);
	        // Pausing stops this chain and both bonus timers. Through PlayerCrol.GamePause it also
	        // plays the death animation before any panel shows.
	        GameEventCrol.TriggerGamePause();
			// tipTimes picks the outcome. At 0 it shows Resurrect1 if a stored revive exists,
			// otherwise Resurrect2. At 1 it moves on to Resurrect2. At 2 it waits a second, kills
			// the player and sends GameOver to SenceManager.
			if(tipTimes==0){
				if(PlayerPrefs.GetInt("resurrectionNum")>=1)
				{
					tipTimes=1;
					ResurrectSence.SetActive(true);
					Resurrect1.SetActive(true);
					Resurrect2.SetActive(false);
				}
				else{
					tipTimes=2;
					ResurrectSence.SetActive(true);
					Resurrect1.SetActive(false);
					Resurrect2.SetActive(true);
				}
			}
			else if(tipTimes==1){
				tipTimes=2;
				ResurrectSence.SetActive(true);
				Resurrect1.SetActive(false);
				Resurrect2.SetActive(true);
			}
			else if(tipTimes==2){
				yield return new WaitForSeconds(1.0f);
				
				play.Die();
				SenceManager.Instance.GameEvent("GameOver");
			}
	        print("tipTimes=" + tipTimes);
		}
		

        }
    
    
    /// <summary>
    /// Replaces the drain reduction rather than adding to it. PlayerCrol passes 0.25 for a bandage
    /// and 0 to clear it after a hit.
    /// </summary>
    public void BloodingSpeedAddData(float a){
		EffectMusicController.Instance.Play(PropAudio);
		bloodingAdd = a;
    }

    /// <summary>
    /// Drain grows with distance: at camera x = 500, bloodingSpeed is 0.05, which is added to the
    /// 0.02 base each Blooding tick.
    /// </summary>
    IEnumerator DistanceDisplay()
    {
        distance = camera.transform.position.x;
        bloodingSpeed = distance * 0.0001f;
        yield return new WaitForSeconds(2f / 6f);
        StartCoroutine("DistanceDisplay");
    }

    /// <summary>
    /// A hit costs 5 × (bloodingSpeed × 20 + 1). At bloodingSpeed 0.05 that is 5 × 2 = 10. Health
    /// can drop below zero here, and the next Blooding tick handles it.
    /// </summary>
    public void Heart()
    {
        physical -= 5 * (bloodingSpeed * 20f + 1);
        physical_sprite.ClipRect = new Rect(0f, 0f, physical / physcial_inital, 1f);
    }

    /// <summary>
    /// Subtracts the given cost with no lower bound, like Heart.
    /// </summary>
    public void Jump(float a)
    {
        physical -= a;
        physical_sprite.ClipRect = new Rect(0f, 0f, physical / physcial_inital, 1f);
    }



    public void BloodAdd(float i)
    {
		//播放加血音效
		EffectMusicController.Instance.Play(BloodAudio);
        // Caps at physcial_inital. With a maximum of 120 and 100 current, adding 30 sets 120 and a
        // full bar.
        if (physical + i < physcial_inital)
        {
            physical += i;
            physical_sprite.ClipRect = new Rect(0f, 0f, physical / physcial_inital, 1f);
        }
        else
        {
            physical = physcial_inital;
            physical_sprite.ClipRect = new Rect(0f, 0f, 1f, 1f);
        }
    }


    public void BloodMoney()
    {
        // money_add is 1 normally and 2 while MoneyAddTime runs, so each blood pickup gives 1 or 2
        // coins.
        blood_money += 1 * money_add;
    }


    public void MoneyAdd()
    {
		//播放道具音效
		EffectMusicController.Instance.Play(PropAudio);
        money_add = 2;
		// Stopping first makes a repeat pickup restart the 20-second window instead of running two
		// countdowns.
		StopCoroutine("MoneyAddTime");
        StartCoroutine("MoneyAddTime", 20);
    }
    //钱加成时间
	float moneyAddEndTime;
	float missAddEndTime;
	float pauseTime;
	float Time2;
    IEnumerator MoneyAddTime(float i)
    {
		// Stores the end time for GamePause/GameResume, shows the fractional part first, then
		// counts whole seconds. Example: i = 7.5 shows "0:7", waits 0.5 s, then shows 6, 5 … 0 one
		// second apart.
		moneyAddEndTime=Time.time+i;      
        bloodMoneyTime.gameObject.SetActive(true);

		if (i % 1 != 0)
		{
			float a = i % 1;
			i -= a;
			bloodMoneyTime.text = "0:" + i.ToString("f0");
			yield return new WaitForSeconds(a);
		}
		
        while (i > 0)
        {
            i -= 1;
            bloodMoneyTime.text = i.ToString("f0"); 
            yield return new WaitForSeconds(1f);
        }

        // Restores the normal coin rate and marks the timer as idle (moneyAddEndTime = 0) for
        // GameResume.
        money_add = 1;
        bloodMoneyTime.gameObject.SetActive(false);
		moneyAddEndTime=0;      
		StopCoroutine("MoneyAddTime");
    }


    //计分
    public float ScoreMissAdd(int missMultple)
    {
		// Score gain is 10 × multiplier × (1 + performance_add) × missAdd, but only 10 ×
		// multiplier is returned for the popup. Example: multiplier 3, bonus 0.5 and double score
		// on gives 90 added and 30 returned.
		float AddNumber=10*missMultple;
		performance += 10 * missMultple * (1+performance_add) * missAdd;
        score_font.text = performance.ToString("f0");
		return AddNumber;
    }

    //miss计分加成
    public tk2dTextMesh missTimes;    //miss叹号
  

    public void MissDoubleScore()
    {
		//播放道具音效
		EffectMusicController.Instance.Play(PropAudio);
        missAdd = 2;
        StopCoroutine("MissAddTime");
        // Doubles miss score for 10 s. A repeat pickup restarts the window.
        StartCoroutine("MissAddTime", 10f);
    }
    public void miss()
    {
        // The exclamation appears only while double miss score is active.
        if (missAdd == 2)
        {
            missTimes.gameObject.SetActive(true);
            missTimes.color = new Color(1f, 1f, 1f, 1f);
            StartCoroutine("MissSprite");
        }
    }
    IEnumerator MissSprite()
    {


        // Alpha falls 0.02 every 0.02 s, so the fade takes about a second. The test is >= 0, so
        // the text hides once alpha turns negative.
        if (missTimes.color.a >= 0)
        {
            missTimes.color -= new Color(0f, 0f, 0f, 0.02f);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("MissSprite");

        }
        else
        {
            missTimes.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same countdown scheme as MoneyAddTime, but it resets missAdd and missAddEndTime.
    /// </summary>
    IEnumerator MissAddTime(float i)
    {
		missAddEndTime=Time.time+i;
        scoreTime.gameObject.SetActive(true);
		if (i % 1 != 0)
		{
			float a =i% 1;
			i -= a;
			scoreTime.text = "0:" + i.ToString("f0");
			yield return new WaitForSeconds(a);
		}
        while (i > 0)
        {
            i -= 1;
            scoreTime.text = (i).ToString();
            yield return new WaitForSeconds(1f);
        }

        missAdd = 1;
        scoreTime.gameObject.SetActive(false);
		missAddEndTime=0;
		StopCoroutine("MissAddTime");
    }


    public void ScoreBloodAdd()
    {
        // Each blood pickup scores 3 × (1 + performance_add) × money_add, so the coin bonus
        // doubles this score too.
        performance += 3f * (1+performance_add) * money_add;
        score_font.text = performance.ToString("f0");

    }

    //技能效果
    float skillEffectAdd;
    public float skillCdAdd;   //技能cd

    public bool Cure()
    {
        // Heals 10 × (1 + skillEffectAdd). It returns true only when the heal stays below the
        // maximum; otherwise it clamps to the maximum and returns false. The bar is not redrawn
        // here; the next Blooding tick redraws it.
        if (physical + 10f * (1 + skillEffectAdd) < physcial_inital)
        {
            physical += 10f * (1 + skillEffectAdd);
            return true;
        }
        else
        {
            physical = physcial_inital;
            return false;
        }
    }
	#endregion

}
