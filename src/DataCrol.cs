/*
 * Holds bonus values derived from two saved levels, "level_chicken" for the chicken and "level"
 * for the player, plus per-run score, distance and money counters. Awake writes 1 for either level
 * key that is missing, so the Start calculations never see a fresh profile as level 0.
 * ChickenDataUpdate also pushes its results to TitleDataCrol, so TitleDataCrol.Instance must exist
 * before this Start runs.
 */
using UnityEngine;

public class DataCrol : MonoBehaviour {


    //鸡各项属性
    public float performance_addtion_chicken;//表现力+
    public float skill_cd_chicken;//技能CD-
    public float skill_effect_chicken;//技能时长+
    public float physical_loss_chicken;//体力消耗-
    public float physical_initial_chicken;//体力初始值
    public float distance_addtion_chicken;//距离

    //人物各项属性
    public float performance_addtion;
    public float skill_cd;
    public float skill_effect;
    public float physical_loss;
    public float physical_initial;
    public float distance_addtion;

    //关卡分数
    public int score;
    public int distance;
    public int money;

    void Awake ()
    {
        DataNull("level");
        DataNull("level_chicken");
	}

    void OnEnable()
    {
        // Run counters go back to zero each time the component is enabled, not only once.
        score = 0;
        distance = 0;
        money = 0;
    }

	void Start () {
        ChickenDataUpdate();
        GamePlayerDataUpdate();
	}

	// Update is called once per frame
	void Update () {
	
	}



    //数据保存模块
    public void DataSave(int add,string name)
    {
        // A missing key reads as 0, so the first save simply stores add.
        int temp=PlayerPrefs.GetInt(name);
        PlayerPrefs.SetInt(name, temp + add);
    }

    void DataNull(string name)
    {
        if (!PlayerPrefs.HasKey(name))
        {
            PlayerPrefs.SetInt(name, 1); //等级
        }
    }

	//清空数据
	[ContextMenu("clearData")]
	void clearData()
	{
		// Wipes every PlayerPrefs key, levels included; the next Awake reseeds both levels to 1.
		PlayerPrefs.DeleteAll();
	}

    //属性加成
    public void ChickenDataUpdate()
    {
        //各项数据加成
        performance_addtion_chicken = ChickenAddtion(1.0f);
        distance_addtion_chicken = ChickenAddtion(1.0f);
        skill_cd_chicken = ChickenAddtion(0.5f);
        skill_effect_chicken = ChickenAddtion(0.5f);
        physical_loss_chicken = ChickenAddtion(0.3f);
        physical_initial_chicken = ChickenAddtion(0.5f);
        //数据更新之后，获得目前分数、距离、金币加成
        TitleDataCrol.Instance.ChickDataUpdata();
    }

    public void GamePlayerDataUpdate()
    {
        //各项数据加成
        performance_addtion = GamePlayerAddtion(1.0f);
        distance_addtion = GamePlayerAddtion(1.0f);
        skill_cd = GamePlayerAddtion(0.5f);
        skill_effect = GamePlayerAddtion(0.5f);
        physical_loss = GamePlayerAddtion(0.45f);
        physical_initial = GamePlayerAddtion(0.5f);
    }

    float GamePlayerAddtion(float addtion)
    {
        int levelPlayer = PlayerPrefs.GetInt("level");
        // Quadratic in level: at level 30 it gives 900/1800 + 30/60 = 1.0, and at level 1 about
        // 0.017, each times the factor.
        return (levelPlayer * levelPlayer / 1800.0f + levelPlayer / 60.0f) * addtion;
    }

    float ChickenAddtion(float addtion)
    {
        int levelChick = PlayerPrefs.GetInt("level_chicken");
        // Piecewise linear: levels 1 to 40 give level/80, so level 40 is 0.5. Levels 41 to 60 give
        // (level-20)/40, so 41 is 0.525 and 60 is 1.0, both times the factor. Levels at or below
        // 0, or above 60, give 0.
        if (levelChick > 0 && levelChick <= 40)
        {
            return addtion * levelChick / 80.0f;
        }
        else if (levelChick > 40 && levelChick <= 60)
        {
            return addtion * (levelChick-20) / 40.0f;
        }
        else
        {
            return 0;
        }
    }
}
