/*
 * Holds the end-of-run arithmetic: base and final score, saving money and distance through
 * DataCrol, best-score tracking, and experience and levels. Instance lazily finds a scene copy or,
 * failing that, creates a hidden persistent one. Best score, experience, level and the
 * green-bottle count live in PlayerPrefs. ExpAchieve works out the award and feeds it to Level,
 * which carries surplus experience across level-ups.
 */
using UnityEngine;

public class EndDataCrol : MonoBehaviour {
    public static EndDataCrol instance;

    public DataCrol crol;

    /// <summary>
    /// On first access it searches the scene. Only if none is found does it build a hidden
    /// GameObject that survives scene loads.
    /// </summary>
    public static EndDataCrol Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(EndDataCrol)) as EndDataCrol; if (instance == null)
                {
                    GameObject singleton = new GameObject();
                    DontDestroyOnLoad(singleton);
                    singleton.hideFlags = HideFlags.HideInHierarchy;
                    instance = singleton.AddComponent<EndDataCrol>();
                }
            }
            return instance;
        }
    }

    void Awake()
    {

    }
    void OnEnable()
    {

    }
	void Start () {
	
	}
	
	void Update () {
	
	}
    /// <summary>
    /// 计算得分：游戏里跑的距离 *3+游戏里战斗分数 * 2
    /// </summary>
    /// <param name="distance_this">游戏里跑的距离</param>
    /// <param name="performance_this">游戏里战斗分数</param>
    /// <returns>得分</returns>
    public int Score(int distance_this,int performance_this)
    {
        // Example: distance 120 and performance 30 give 360 + 60 = 420; the cast drops any
        // fraction.
        return (int)(distance_this * 3f + performance_this * 2f);
    }
    /// <summary>
    /// 结算得分：游戏里跑的距离 *3*（1+距离加成）+游戏里战斗分数 * 2
    /// </summary>
    /// <param name="distance_this">游戏里跑的距离</param>
    /// <param name="performance_this">游戏里战斗分数</param>
    /// <param name="distance_addtion">距离加成</param>
    /// <returns>得分</returns>
    public int ScoreAchieve(int distance_this,int performance_this, float distance_addtion)
    {
        // Example: 120, 30 and a bonus of 0.25 give 120 × 3 × 1.25 = 450, plus 60, for 510.
        return (int)(distance_this * 3f * (1 + distance_addtion) + performance_this * 2f);
    }
    /// <summary>
    /// 金币和总跑的距离存储
    /// </summary>
    /// <param name="blood_this">游戏里获得的金币</param>
    /// <param name="distance">游戏里跑的距离</param>
    public void DataSave(int blood_this, int distance)
    {
        // Hands the values to DataCrol under the keys "bloodMoney" and "distance".
        crol.DataSave(blood_this, "bloodMoney");
        crol.DataSave(distance, "distance");
    }
    /// <summary>
    /// 判断是否破纪录
    /// </summary>
    /// <param name="score_this">本局得分</param>
    /// <returns>是否破纪录</returns>
    public bool ScoreMax( int score_this)
    {
        int score = PlayerPrefs.GetInt("score");
        // A missing key reads as 0, so any positive first score is a record. An equal score is not
        // a record.
        if (score  < score_this)
        {
            PlayerPrefs.SetInt("score", score_this);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 游戏级别 = 25 *(游戏级别-1)*(游戏级别-1) +500
    /// </summary>
    void Level(int exp_this)
    {
        int exp = PlayerPrefs.GetInt("exp");
        int level = PlayerPrefs.GetInt("level");
        // Threshold example: level 1 needs 500 and level 3 needs 600; a stored level of 0 needs
        // 525.
        int exp_level = (25 * (level - 1) * (level - 1) + 500);

        // Above level 30, the gained experience is discarded.
        if (level <= 30)
        {
            // Reaching the threshold exactly does not level up, because the test is strictly
            // greater. Example: level 1, stored 400, gain 300 gives 700 > 500. That carries 200 to
            // level 2, whose threshold is 525, so exp becomes 200.
            if (exp_this + exp > exp_level)
            {
                exp_this = exp_this  + exp - exp_level;
                PlayerPrefs.SetInt("level", level + 1);
                crol.GamePlayerDataUpdate();
                // Clears stored exp before recursing, so the next call compares only the carried
                // surplus.
                PlayerPrefs.SetInt("exp", 0);
                Level(exp_this);
            }
            else
            {
                PlayerPrefs.SetInt("exp", exp + exp_this);
            }
        }
        
    }
    /// <summary>
    /// Awards half the distance as experience, or 1.3 times that if a green bottle is available,
    /// and uses up one bottle. Distance 100 gives 50, or 65 with a bottle. It returns the amount
    /// after Level has applied it.
    /// </summary>
    public int ExpAchieve(int distance)
    {
        if (PlayerPrefs.GetInt("greenBottleNum") >= 1)
        {
            PlayerPrefs.SetInt("greenBottleNum", PlayerPrefs.GetInt("greenBottleNum") - 1);
            int a = (int)(distance * 0.5f * 1.3f);
            Level(a);
            return a;
        }
        else
        {
            int a = (int)(distance * 0.5f);
            Level(a);
            return a;
        }
    }
}
