/*
 * Controls the player character: running, jumps, hits, pickups, dashes, the shield and the heal
 * skill with its cooldown. OnEnable resets the run state and spends one stored bandage, dash and
 * shield each, if available. It also subscribes to GameEventCrol, whose events switch movement on
 * and off. Trigger hits are matched by collider name and passed to GameData for health, score and
 * coins. isShield and iscollder decide whether a hazard does damage. Several coroutines are
 * started and stopped by name, so a new pickup or cooldown can replace a running one.
 */
using UnityEngine;
using System.Collections;

public class PlayerCrol : MonoBehaviour {

    /// <summary>
    /// Set in Start, so it stays null until Start has run.
    /// </summary>
    public static PlayerCrol Instance;                   //实例对象
    public ParticleSystem ps;                           //加血
    public Transform cureBt;                           //复活技能cd按钮

    tk2dSpriteAnimator anim;
    bool isTouchEarth;                                //判断是否碰地
    bool isclick;                                     //判断是否在40ms中按了两次屏幕
    bool isheart;                                     //判断是否有心 心是免伤
    bool isFly;										//判断是否飞
    bool isCrol;									//判断是否需要控制
    bool iscollder;                                 //心的collder
    bool isShield;                                  //盾模式
    bool isMissAddScoreState = false;               //Miss加分状态
    /// <summary>
    /// Miss combo level from 1 to 5, passed to GameData.ScoreMissAdd as the multiplier.
    /// </summary>
    int missAddTime = 0;                            //Miss加分顺序



    public GameObject camera;                     //镜头
    public GameObject woundPaste;                 //绷带
    public CameraCrol cameracrol;
    public ParticleSystem bleed_1;                //出血粒子
    public ParticleSystem bleed_2;				//出血粒子
    public tk2dTextMesh missScoreFont;           //miss播放数字
    public GameObject sprint;				//冲锋
    public GameObject shield;	//盾
    public tk2dSprite miss;           //miss状态对应的！
	public int jumpTimes;           //记录跳的次数
	bool isWoundPaste;               //绷带状态

	//声音组件
	public AudioClip MissAudio;
	public AudioClip JumpAudio;
	public AudioClip HeartAudio;
	public AudioClip EleAudio;


	//效果按钮CD
	bool IfCureCD;

    void Start()
    {
		IfCureCD=true;
        Instance = this;
        anim = GetComponent<tk2dSpriteAnimator>();
    }

    void OnEnable()
    {
        // Runs on every enable, so each run starts from these defaults at position (-2, 0, -1)
        // with no velocity.
        jumpTimes = 0;
        miss.gameObject.SetActive(false);
        isShield = false;
        shield.SetActive(false);
        // A dash cut short by the end of the last run ends here with its sign.
        isFly = false;
        sprint.SetActive(false);
        iscollder = true;
		isWoundPaste=false;
		woundPaste.SetActive(false);
		//复活技能恢复
        // The heal button stays off until this first cooldown ends.
        cureBt.GetComponent<UIButton>().enabled = false;
        StartCoroutine("CureCD",7.5f);
        //绷带
        if (PlayerPrefs.GetInt("woundPasteNum") >= 1)
        {
            // Because isWoundPaste is set, this bandage's 0.25 drain cut survives hits. A bandage
            // picked up on the track does not.
            woundPaste.SetActive(true);
            PlayerPrefs.SetInt("woundPasteNum", PlayerPrefs.GetInt("woundPasteNum")-1);
            GameData.Instance.BloodingSpeedAddData(0.25f);
            isWoundPaste = true;
        }

        //冲刺
        if (PlayerPrefs.GetInt("sprintNum") >=1)
        {
            // The _used counters record how many stored dashes and shields were spent. Sprint(15)
            // gives 15 s of flight with hazards ignored.
            PlayerPrefs.SetInt("sprintNum", PlayerPrefs.GetInt("sprintNum") - 1);
            PlayerPrefs.SetInt("sprint_used", PlayerPrefs.GetInt("sprint_used") + 1);
            Sprint(15);
        }
        //盾
        if (PlayerPrefs.GetInt("shieldNum") >= 1)
        {
            PlayerPrefs.SetInt("shieldNum", PlayerPrefs.GetInt("shieldNum") - 1);
            PlayerPrefs.SetInt("shield_used", PlayerPrefs.GetInt("shield_used") + 1);
            isShield = true;
            shield.SetActive(true);
            // The Shield coroutine ends shield mode after 30 s. GamePause does not stop it.
            StartCoroutine("Shield");
        }


        transform.position = new Vector3(-2, 0, -1);
        rigidbody.velocity = new Vector3(0, 0, 0);
        transform.collider.enabled = true;
        GameEventCrol.GameStart += GameStart;
        GameEventCrol.GameOver += GameOver;
        GameEventCrol.GamePause += GamePause;
        GameEventCrol.GameResume += GameResume;
        isTouchEarth = false;
        isclick = false;
        isheart = false;
        isCrol = false;
        bleed_2.gameObject.SetActive(false);
        bleed_1.gameObject.SetActive(true);
        missAddTime = 0;
    }

    void OnDisable()
    {
        GameEventCrol.GameStart -= GameStart;
        GameEventCrol.GameOver -= GameOver;
        GameEventCrol.GamePause -= GamePause;
        GameEventCrol.GameResume -= GameResume;
    }
    void Update()
    {
        // Moves right at 3 + cameracrol.speedAdd units per second. A dash raises speedAdd by up to
        // 4, giving 7.
        if (isCrol)
        {
			//计算移动速度
			transform.Translate (Vector3.right * (3 + cameracrol.speedAdd) * Time.deltaTime);
        }
    }
	#region 游戏状态


    void GameStart()
    {
        isCrol = true;
    }

    void GameOver()
    {
        isCrol = false;
    }

    void GameResume()
    {
        // A revive keeps x, resets height and velocity, and re-enables the collider that Die
        // turned off. If no dash is running, it grants a 4-second one so hazards cannot hit at
        // once.
        isCrol = true;
        transform.position = new Vector3(transform.position.x, 0, -1);
        rigidbody.velocity = new Vector3(0, 0, 0);
        transform.collider.enabled = true;
        Sprint(4);
    }

    void GamePause()
    {
        // Pausing also plays the death animation and turns off the collider through Die.
        isCrol = false;
        Die();
    }

    #endregion

    //盾
    IEnumerator Shield()
    {
        yield return new WaitForSeconds(30f);      //盾持续30秒
        isShield = false;
        shield.SetActive(false);
    }

    //miss 得分
    public void MissScoreAdd()
    {
		//播放得分音效
		EffectMusicController.Instance.Play(MissAudio);

        miss.gameObject.SetActive(true);
        miss.color=new Color (1,1,1,1);
        StopCoroutine("MissSprite");
        StartCoroutine("MissSprite");
        // A miss outside the 4-second window restarts the combo at 1. Each miss inside it adds 1,
        // up to 5, and restarts the window. Example: misses 1 s apart give 1, 2, 3, 4, 5, 5.
        if (!isMissAddScoreState)
        {
            missAddTime = 1;
            StartCoroutine("MissAddRecordTime", 4f);

        }
        else if (missAddTime < 5)
        {
            missAddTime++;
            StopCoroutine("MissAddRecordTime");
            StartCoroutine("MissAddRecordTime", 4f);
        }
        else
        {
            missAddTime = 5;
            StopCoroutine("MissAddRecordTime");
            StartCoroutine("MissAddRecordTime", 4f);
        }
        print(missAddTime);
        float AddNumber= GameData.Instance.ScoreMissAdd(missAddTime);
        // The popup shows 10 × multiplier, not the bonus-adjusted amount actually added to the
        // score.
        missScoreFont.text="+"+ AddNumber.ToString ("f0");
        missScoreFont.transform.position = transform.position + new Vector3(0, 1, 0);
        // GameData shows its own exclamation only while double miss score is active.
        GameData.Instance.miss();
    }
    IEnumerator MissAddRecordTime(float a)
    {
        isMissAddScoreState = true;
        yield return new WaitForSeconds(a);
        isMissAddScoreState = false;
    }

    IEnumerator MissSprite()
    {


        // Same one-second fade as GameData's. MissScoreAdd stops any running fade first, so each
        // new fade starts from full alpha.
        if (miss.color.a >= 0)
        {
            miss.color -= new Color(0f, 0f, 0f, 0.02f);
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("MissSprite");

        }
        else
        {
            miss.gameObject.SetActive(false);
        }
    }

  
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "earth")
        {

            // Landing clears isTouchEarth, the state in which Jump does a first jump.
            anim.Play("chickwalk");
            isTouchEarth = false;
        }

     
    }

    void OnTriggerEnter(Collider collider)
    {
        
        // Pickups go back through Recycle. Hazards stay in place, are flagged isHitPlayer, and
        // only call ChickHeart while iscollder is true, which is outside a dash.
        if (collider.name == "WoundPaste")
        {
            
            woundPaste.SetActive(true);
            // Unlike the start-of-run bandage, this leaves isWoundPaste false, so the next
            // unshielded hit removes it.
            GameData.Instance.BloodingSpeedAddData(0.25f);
            collider.Recycle();

        
        
        }
       

        else if (collider.name == "Clip" && iscollder)
        {
            collider.GetComponent<Clip>().isHitPlayer = true;
            StartCoroutine(ChickHeart("normal"));
        }

        else if (collider.name == "Fire" && iscollder)
        {
            collider.GetComponent<Fire>().isHitPlayer = true;
            StartCoroutine(ChickHeart("normal"));
        }

        else if (collider.name == "Blood" )
        {
            GameData.Instance.BloodMoney();
            GameData.Instance.ScoreBloodAdd(); 
           
            collider.Recycle();
        }

        else if (collider.name == "Hook" && iscollder)
        {
            collider.GetComponent<Hook>().isHitPlayer = true;
            StartCoroutine(ChickHeart("normal"));
        }
        else if (collider.name == "HookMove" && iscollder)
        {
            collider.GetComponent<HookMove>().isHitPlayer = true;
            StartCoroutine(ChickHeart("normal"));
        }
            
        else if (collider.name == "Knife" && iscollder)
        {
            collider.GetComponent<Knife>().isHitPlayer = true;
            StartCoroutine(ChickHeart("normal"));
        }
        else if (collider.name == "MissAdd" )
        {
            GameData.Instance.MissDoubleScore();
            collider.Recycle();
        }
        else if (collider.name == "Physical_blood" )
        {
            GameData.Instance.BloodAdd(30f);
            collider.Recycle();
        
        }
        else if (collider.name == "ScoreAdd" )
        {
            GameData.Instance.MoneyAdd();
            collider.Recycle();
        
        }
        else if (collider.name == "Stakelarge" && iscollder)
        {
            collider.GetComponent<Stakelarge>().isHitPlayer = true;
            StartCoroutine(ChickHeart("normal"));
        }
        else if (collider.name == "Stakesmall" && iscollder)
        {
            collider.GetComponent<Stakesmall>().isHitPlayer = true;
            StartCoroutine(ChickHeart("normal"));
        }
        else if (collider.name == "WheelDown" && iscollder)
        {
            collider.GetComponent<WheelDown>().isHitPlayer = true;
             StartCoroutine(ChickHeart("normal")); 
        }
        else if (collider.name == "WheelUp" && iscollder)
        {
            collider.GetComponent<WheelUp>().isHitPlayer = true;
            StartCoroutine(ChickHeart("normal"));
        }

        else if (collider.name == "Powergrid" && iscollder)
        {
            collider.GetComponent<Powergrid>().isHitPlayer = true;
            // Same as the other hazards, but with the electric sound and animation.
            StartCoroutine(ChickHeart("innormal"));
        
        }

    }
    IEnumerator Mystep()
    {
        // Ends the first jump's 0.02 s lockout and marks the player airborne so one second jump
        // becomes possible.
        yield return new WaitForSeconds(0.02f);
        isTouchEarth = true;
        isclick = false;
    }


    IEnumerator ChickHeart(string Str)
    {
        // Under the shield, a hit flags the hazard but costs nothing. Otherwise it deals
        // GameData.Heart damage, drops a picked-up bandage, bounces the player up at 5 units/s and
        // shows bleeding for 0.5 s. isheart blocks jumping during that time.
        if (!isShield)
        {
            isheart = true;
            GameData.Instance.Heart();

			if(!isWoundPaste){
				GameData.Instance.BloodingSpeedAddData(0);
				woundPaste.SetActive(false);
			}
            bleed_2.gameObject.SetActive(true);
            bleed_1.gameObject.SetActive(false);

			if (Str=="normal"){
				//播放相撞音效
				EffectMusicController.Instance.Play(HeartAudio);
				anim.Play("chickheart");
				}
			if (Str=="innormal"){
				//播放相撞电
				EffectMusicController.Instance.Play(EleAudio);
				anim.Play("chickele");
			}

            rigidbody.velocity = new Vector3(0, 5f, 0);
            yield return new WaitForSeconds(0.5f);
            bleed_2.gameObject.SetActive(false);
            bleed_1.gameObject.SetActive(true);
			isheart = false;
        }
    }
	
	
    public void Die()
    {
        anim.Stop();
        anim.Play("chickdie");
        // With the collider off nothing more can hit. GameResume and OnEnable turn it back on.
        transform.collider.enabled = false;
    }

    public void Jump()
    {
		// isclick stays true for 0.02 s after the first jump, until Mystep sets isTouchEarth,
		// which blocks an instant re-jump. After that one second jump (chickjump_2) is allowed,
		// counted in jumpTimes, and landing resets it.
		if (!isclick && !isheart && isCrol && iscollder && (!isTouchEarth || jumpTimes < 1))
        {
			//播放跳跃音效
			EffectMusicController.Instance.Play(JumpAudio);
			
			if (!isTouchEarth)
			{
					jumpTimes=0;
	                rigidbody.velocity = new Vector3(0, 6f, 0);
	                anim.Stop();
	                anim.Play("chickjump_1");
	                StartCoroutine("Mystep");
	                isclick = true;
	            }
            if (isTouchEarth)
            {
                // jumpTimes becomes 1, so the condition above blocks a third jump until a landing
                // allows a new first jump.
                jumpTimes++;
                rigidbody.velocity = new Vector3(0, 6f, 0);
                anim.Stop();
                anim.Play("chickjump_2");
            }

        }

    }
    public void Sprint(float flyTime)
    {
        // A Sprint during a dash is ignored and does not extend it.
        if (!isFly)
        {
            iscollder = false;
            isFly = true;
            StartCoroutine("FlyState", flyTime);
        }

    }
	
    IEnumerator FlyState(float flyTime)
    {
		// Ramps speed up by 4 over one second and moves the player 2 units ahead for the flight.
		// Afterwards it moves back 2 and ramps down. Damage resumes when flyTime ends, while the
		// slowdown is still running.
		float maxSpeed=4f;
		sprint.SetActive(true);
		StartCoroutine("SpeedUp", maxSpeed);
		iTween.MoveBy(this.gameObject,iTween.Hash("x",2,"time",flyTime,"speed",1));
		yield return new WaitForSeconds(flyTime);
		iTween.MoveBy(this.gameObject,iTween.Hash("x",-2,"time",1.0f,"speed",1));
		StartCoroutine("SpeedDown", maxSpeed);
        isFly = false;
        iscollder = true;
    }

    public bool Cure()
    {
        // Does nothing while the button is disabled, which covers the whole cooldown.
        if (cureBt.GetComponent<UIButton>().enabled == false)
        {
            return false;
        }
        ps.transform.position = transform.position;
        PlayerPrefs.SetInt("skills_used", PlayerPrefs.GetInt("skills_used") + 1);
        ps.Play();

        GameData.Instance.Cure();
        // Cooldown is 15 × (1 − skillCdAdd), so skillCdAdd 0.2 gives 12 s.
        float cdTime = 15f * (1 - GameData.Instance.skillCdAdd);
      
        cureBt.GetComponent<UI2DSprite>().fillAmount = 0;
        print(cureBt.GetComponent<UI2DSprite>().fillAmount);
        cureBt.GetComponent<UIButton>().enabled = false;
        // A cooldown still running (the one from the start of the run) would end this one early.
        StopCoroutine("CureCD");
        StartCoroutine("CureCD",cdTime);
        // CureCD's first step, run inside StartCoroutine, sets IfCureCD true whenever cdTime is
        // not negative.
        return IfCureCD;
    }
   
	//复活CD，用于提示界面操作
	IEnumerator CureCD(float i){
		if (i>=0){
			IfCureCD=true;
			// A wait can last longer than 0.02 s, so the time that really passed is taken off.
			float start=Time.time;
			yield return new WaitForSeconds(0.02f);
			i-=Time.time-start;
			// Fill is always measured against 15 s. A 12 s cooldown starts at 3/15 = 0.2, and the
			// 7.5 s start cooldown starts at 0.5.
			cureBt.GetComponent<UI2DSprite>().fillAmount=1*(15f-i)/15f;
			StartCoroutine("CureCD",i);
		}
		else{
			// Once the remaining time goes negative, the cooldown ends and the button works again.
			IfCureCD=false;
			StopCoroutine("CureCD");
            cureBt.GetComponent<UIButton>().enabled = true;
		}
	}
	
	
	
	//紧急闪避速度
	IEnumerator SpeedUp(float maxspeed){
		// Adds a tenth of maxspeed ten times, 0.1 s apart: 4 becomes +0.4 per step and +4 after
		// one second. SpeedDown removes the same steps, returning speedAdd to its earlier value.
		int i=10;
		maxspeed/=10;
		while(i>0){
			i--;
            cameracrol.speedAdd += maxspeed;
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	IEnumerator SpeedDown(float maxspeed){
		int i=10;
		maxspeed/=10;
		while(i>0){
			i--;
            cameracrol.speedAdd -= maxspeed;
			yield return new WaitForSeconds(0.1f);
            // The sprint sign goes off after the first step of the slowdown.
            sprint.SetActive(false);
        }
	}

}
