/*
 * Drives the title and shop screens. It slides and scales panels with iTween and switches the
 * shop's sub-panels on and off. It spends diamonds stored in PlayerPrefs to raise the chicken's
 * level, then asks DataCrol and TitleDataCrol to refresh. It starts a run through SenceManager
 * once TimeSystem has taken a life, and it toggles pause through Time.timeScale. Other scripts
 * reach it through the static Instance, which is only assigned in Start, so it is null until this
 * component has started.
 */
using UnityEngine;
using System.Collections;

public class BtnCrol : MonoBehaviour {
    

    public static BtnCrol Instance;

    //TITLE
    public GameObject title;
    public GameObject start_Btn;
    public GameObject festival_window;
    public GameObject shop_pic;
    public GameObject shop_backBg;
    public GameObject shop_data;
    public GameObject shop_buy;
    public GameObject shop_money;
    public GameObject player_sence;
    public GameObject diamonds_Sence;
    public GameObject money_Sence;
    public GameObject Physical_Sence;
    public GameObject achievement;
	private DataCrol datacrol;
    //STOP
    private bool isBuysence;
    private bool isPause;
    public GameObject PauseBg;

	void Awake()
	{
		// Slides this object 11.36 units left over 0.2 s as soon as it wakes.
		iTween.MoveAdd(gameObject, iTween.Hash("x", -11.36f, "time", 0.2f, "easetype", iTween.EaseType.linear));
	}
	// Use this for initialization
	void Start () {
        // Set in Start rather than Awake, so callers that run before this object's Start see null.
        Instance = this;
        PauseBg.SetActive(false);
        isPause = false;
        // DataCrol must sit on the same GameObject, because ChickenLevelUp_Btn calls datacrol
        // without a null check.
        datacrol = GetComponent<DataCrol>();
        start_Btn.collider.enabled = true;
        festival_window.SetActive(false);
	}
    void Update () {
	
	}
    public void Title_Right()
    {
		// Title_Right and Title_Left move by the same 11.36 in opposite directions, so one call of
		// each puts the title back where it was.
		iTween.MoveAdd(title, iTween.Hash("x",-11.36f, "time", 0.2f,"easetype",iTween.EaseType.linear));
    }
    public void Title_Left()
    {
		iTween.MoveAdd(title, iTween.Hash("x", 11.36f, "time", 0.2f, "easetype", iTween.EaseType.linear));
    }
    //打开节日商店
    public void Festival_Btn()
    {
        festival_window.SetActive(true);
        //关闭原商店中的物品状态
        shop_pic.SetActive(false);
        shop_data.SetActive(false);
		
		iTween.ScaleTo(festival_window, iTween.Hash("x", 1f, "y", 1f, "time", 0.2f, "easetype", iTween.EaseType.linear));
    }
    public void FestivalClosed()
    {
        // Undoes Festival_Btn and also brings back shop_buy. TimeSystem.Check runs after the shop
        // objects are active again, and the MoveFrom tweens then slide each panel in from an
        // offset to its current place.
        festival_window.SetActive(false);//关闭节日窗口
        shop_pic.SetActive(true);//打开原商店中的物品状态
        shop_data.SetActive(true);
        shop_buy.SetActive(true);
        shop_backBg.SetActive(false);
        //获得节日商店的状态，打开相应的商品
        TimeSystem.Instance.Check();
        iTween.MoveFrom(shop_data,iTween.Hash("y",1.5f,"time", 0.4f,"easetype",iTween.EaseType.easeOutBack));
        iTween.MoveFrom(shop_buy,iTween.Hash("x",-6,"time", 0.3f,"easetype",iTween.EaseType.linear));
        iTween.MoveFrom(player_sence,iTween.Hash("x",6,"time", 0.3f,"easetype",iTween.EaseType.linear));
    }
    public IEnumerator WindowClose(GameObject obj)
    {
        // Shrinks the object to zero over 0.2 s, waits the same 0.2 s, and only then deactivates
        // it so the tween can finish; it must be started with StartCoroutine.
        iTween.ScaleTo(obj, iTween.Hash("x", 0f, "y", 0f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(0.2f);
        obj.SetActive(false);
    }

    public void ChickenLevelUp_Btn()
    {
        // Levels below 20 cost as many diamonds as the current level: at level 5 it takes 5
        // diamonds and the level becomes 6. Levels 20 to 59 cost a flat 20. From 60 on nothing
        // happens, and short diamonds open the diamond panel.
        int chickenLevel=PlayerPrefs.GetInt("level_chicken");
        if (chickenLevel < 20)
        {
            if (PlayerPrefs.GetInt("diamonds") >= chickenLevel)
            {
                PlayerPrefs.SetInt("diamonds", PlayerPrefs.GetInt("diamonds") - chickenLevel);//消耗钻石
                PlayerPrefs.SetInt("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + chickenLevel);
                PlayerPrefs.SetInt("level_chicken", chickenLevel + 1);
                TitleDataCrol.Instance.LevelUp();
                datacrol.ChickenDataUpdate();
                TitleDataCrol.Instance.LevelDiamonds(chickenLevel);
                TitleDataCrol.Instance.AchieveCheck();
            }
            else
            {
                Diamond_Btn();//钻石不足，转到钻石界面
            }
        }
        // This is a separate if, not else-if, but the block above never changes the local
        // chickenLevel. At level 19 the first block raises the stored level to 20 and this test
        // still sees 19, so one click gives one level.
        if (chickenLevel >= 20 && chickenLevel < 60)
        {
            if (PlayerPrefs.GetInt("diamonds") >= 20)
            {
                chickenLevel++;
                PlayerPrefs.SetInt("level_chicken", chickenLevel);//鸡等级
                PlayerPrefs.SetInt("diamonds", PlayerPrefs.GetInt("diamonds") - 20);//消耗钻石
                PlayerPrefs.SetInt("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + 20);
                TitleDataCrol.Instance.LevelUp();
                datacrol.ChickenDataUpdate();
                TitleDataCrol.Instance.LevelDiamonds(20);
                TitleDataCrol.Instance.AchieveCheck();
            }
            else
            {
                Diamond_Btn();//钻石不足，转到钻石界面
            }
        }
    }
	public void player_Btn()
	{
        isBuysence = false;
        shop_buy.SetActive(false);
        shop_backBg.SetActive(true);//打开背景挡板
		
		// ScaleFrom animates from scale 0 up to the panel's current scale, so the backdrop pops
		// open.
		iTween.ScaleFrom(shop_backBg,iTween.Hash("x",0,"y",0,"time",0.3f,"easetype",iTween.EaseType.linear));
	}
	public void Shop_return()
	{
        isBuysence = true;
        shop_buy.SetActive(true);
        shop_backBg.SetActive(false);//关闭背景挡板
		
		iTween.ScaleFrom(shop_buy,iTween.Hash("x",0,"y",0,"time",0.2f,"easetype",iTween.EaseType.linear));
	}
	public void Titles_return()
	{
        shop_pic.SetActive(true);
        shop_buy.SetActive(false);
		shop_backBg.SetActive(true);
		// Shrinks shop_money to zero scale, which is why ShopMoneySence resets its scale before
		// showing it again.
		iTween.ScaleTo(shop_money,iTween.Hash("x",0,"y",0,"time",0.1f,"easetype",iTween.EaseType.linear,"oncompletetarget",gameObject,"Oncomplete","TurnShop"));
		iTween.MoveFrom(shop_backBg,iTween.Hash("x",-6,"time",0.3f,"easetype",iTween.EaseType.linear));
		iTween.MoveFrom(player_sence,iTween.Hash("x",6,"time",0.3f,"easetype",iTween.EaseType.linear));
	}
    public void Diamond_Btn()
    {
        // Diamond, Money and Physical each leave exactly one of the three purchase panels active,
        // then share ShopMoneySence to show the money window.
        diamonds_Sence.SetActive(true);
		money_Sence.SetActive(false);
		Physical_Sence.SetActive(false);
		ShopMoneySence();
        ManagerAll.Instance.change(4);
    }
    public void Money_Btn()
    {
		diamonds_Sence.SetActive(false);
		money_Sence.SetActive(true);
		Physical_Sence.SetActive(false);
		ShopMoneySence();
    }
    public void Physical_Btn()
    {
		diamonds_Sence.SetActive(false);
		money_Sence.SetActive(false);
		Physical_Sence.SetActive(true);
		ShopMoneySence();
    }
    public void ShopMoneySence()
    {
        shop_pic.SetActive(false);
        shop_money.SetActive(true);
        // Close_btn and Titles_return leave shop_money at scale 0. ScaleFrom tweens from 0 toward
        // the current scale, so the scale has to be 1 here or the window would stay invisible.
        shop_money.transform.localScale=new Vector3(1,1,1);
		iTween.ScaleFrom(shop_money,iTween.Hash("x",0,"y",0,"time",0.3f,"easetype",iTween.EaseType.linear));
    }
    public void Close_btn()
    {
        shop_pic.SetActive(true);
        shop_buy.SetActive(true);
        shop_backBg.SetActive(false);
        // Same closing sequence as Titles_return, except shop_buy is shown instead of hidden and
        // ManagerAll is switched to 2 (Diamond_Btn switches it to 4).
        iTween.ScaleTo(shop_money, iTween.Hash("x", 0, "y", 0, "time", 0.1f, "easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "Oncomplete", "TurnShop"));
        iTween.MoveFrom(shop_buy, iTween.Hash("x", -6, "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.MoveFrom(player_sence, iTween.Hash("x", 6, "time", 0.3f, "easetype", iTween.EaseType.linear));
		ManagerAll.Instance.change(2);
    }
    public void AchieveOpen()
    {
        shop_data.SetActive(false);
        shop_pic.SetActive(false);
        iTween.MoveTo(achievement,iTween.Hash("x",-4.45f,"y",2.7f,"time",0.3f,"easetype",iTween.EaseType.linear));
    }
    public void closeAchieve()
    {
        shop_pic.SetActive(true);
        shop_data.SetActive(true);
        shop_buy.SetActive(true);
        shop_backBg.SetActive(false);
        // Parks the achievement panel at y 11; AchieveOpen tweens it down to y 2.7.
        achievement.transform.position = new Vector3(-4.45f, 11f, 0);
        iTween.MoveFrom(shop_data, iTween.Hash("y", 1.5f, "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        iTween.MoveFrom(shop_buy, iTween.Hash("x", -6, "time", 0.3f, "easetype", iTween.EaseType.linear));
        iTween.MoveFrom(player_sence, iTween.Hash("x", 6, "time", 0.3f, "easetype", iTween.EaseType.linear));
        TitleDataCrol.Instance.AchieveUpdate();
        TitleDataCrol.Instance.AchieveCheck();
    }
    // Game开始状态
	
    public void GameStart()
    {
		SenceManager.Instance.GameStart();
        print("ssssss");
    }
    // GameOver状态
    public void GameOver()
    {
        SenceManager.Instance.GameEvent("GameOver");
    }
	public void GameReStart()
	{
		SenceManager.Instance.GameEvent("GameReStart");
	}
    public void GameStart_Btn()
    {
        // A run needs CurrentLife above 0. TimeSystem.Lost gets the button position, and the
        // actual start is delayed 0.2 s by WaitFor. With no life left, the physical-strength shop
        // opens instead.
        if (PlayerPrefs.GetInt("CurrentLife") > 0)
        {
            TimeSystem.Instance.Lost(start_Btn.transform.position);
            // Started by name, so it could be stopped by name with StopCoroutine.
            StartCoroutine("WaitFor");
        }
        else
        {
            Physical_Btn();
        }
    }
    public IEnumerator WaitFor()
    {
        yield return new WaitForSeconds(0.2f);
        print("SSSSS");
        GameStart(); 
    }
    //暂停
    public void Pause()
    {
        // Pause is a single toggle. With timeScale 0, Update code scaled by Time.deltaTime and
        // coroutines waiting on WaitForSeconds stall until the next call sets it back to 1.
        isPause = !isPause;
        if (isPause)
        {
            Time.timeScale = 0f;
            PauseBg.SetActive(true);
        }
        if (!isPause)
        {
            Time.timeScale = 1f;
            PauseBg.SetActive(false);
        }
    }
}
