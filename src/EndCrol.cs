/*
 * Runs the end-of-run results panel. OnEnable reads the run totals from DataCrol and GameData,
 * gets base and final scores from EndDataCrol, saves money and distance, grants experience and
 * pops the panel in. It then starts ScoreSet, which counts the base score up and hands off to
 * Settlement. Settlement shows the bonuses, swaps in the final score, fades in the buttons and
 * checks for a new record.
 */
using UnityEngine;
using System.Collections;

public class EndCrol : MonoBehaviour {

    /// <summary>
    /// Set in Start, so it stays null until this component's first Start has run.
    /// </summary>
    public static EndCrol Instance;

    //文字
    int score;      //得分计算
    int score_final;//结算得分
    float score_add;
    float preformance_addtion;
    float distance_addtion;
    public tk2dTextMesh score_font;
    public tk2dTextMesh preformance_addtion_font;
    public tk2dTextMesh distance_addtion_font;
    public tk2dTextMesh ExpFont;

    public GameObject wood;

    public GameObject newRecord;

    public tk2dSprite restart_btn;
    public tk2dSprite share_btn;

    public DataCrol crol;

    public AudioClip ScoreAudio;

    void OnEnable()
    {
       
        newRecord.SetActive(false);
        preformance_addtion = GameData.Instance.performance_add;
        // Both bonuses are fractions; Settlement shows them as percentages.
        distance_addtion = crol.distance_addtion + crol.distance_addtion_chicken;

        score_add = 0;
        // Example: distance 100, performance 50 and bonus 0.2 give a base of 300 + 100 = 400 and a
        // final score of 360 + 100 = 460.
        score = EndDataCrol.Instance.Score(crol.distance, crol.score);
        score_final = EndDataCrol.Instance.ScoreAchieve(crol.distance, crol.score, distance_addtion);

        preformance_addtion_font.gameObject.SetActive(false);
        distance_addtion_font.gameObject.SetActive(false);
        restart_btn.gameObject.SetActive(false);
        share_btn.gameObject.SetActive(false);

        EndDataCrol.Instance.DataSave(crol.money, crol.distance);

        StartCoroutine("ScoreSet");
        // ExpAchieve also applies the experience and may use up a green bottle, so experience is
        // granted each time the panel is enabled.
        ExpFont.text = EndDataCrol.Instance.ExpAchieve(crol.distance).ToString("f0");

        iTween.ScaleFrom(wood, iTween.Hash("x", 0, "y", 0, "time", 0.4f, "easetype", iTween.EaseType.easeOutBack));
        EffectMusicController.Instance.Play(ScoreAudio);
    }
    void Start()
    {
        Instance = this;
    }
    /// <summary>
    /// Rotates obj by i degrees around z every 0.02 s with no end, by starting a new copy of
    /// itself.
    /// </summary>
    IEnumerator BgMovement(GameObject obj, float i)
    {
        obj.transform.eulerAngles += new Vector3(0, 0, i);
        yield return new WaitForSeconds(0.02f);
        StartCoroutine(BgMovement(obj,i));
    }
    IEnumerator ScoreSet()
    {
        // Adds score/50 per 0.02 s step, so the count takes about 50 steps whatever the size; a
        // score of 400 goes up 8 per step. If the score is 0 or less, it goes straight to
        // Settlement.
        if (score_add < score)
        {
            score_add +=  score / 50f;
            score_font.text = score_add.ToString("f0");
            yield return new WaitForSeconds(0.02f);
            StartCoroutine("ScoreSet");
        }
        else
        {
            StartCoroutine("Settlement");
            // PlayerPrefs.GetInt returns 0 for a missing key, so the first finished count stores
            // 1.
            PlayerPrefs.SetInt("game_board", PlayerPrefs.GetInt("game_board") + 1);
        }
    }

    IEnumerator Settlement()
    {
        preformance_addtion_font.gameObject.SetActive(true);
        distance_addtion_font.gameObject.SetActive(true);
        // A fraction of 0.2 is shown as "20.0%".
        preformance_addtion_font.text = (preformance_addtion * 100).ToString("f1") + "%";
        distance_addtion_font.text = (distance_addtion * 100).ToString("f1") + "%";

        yield return new WaitForSeconds(1f);
		
        // After one second, the counted-up base score is replaced by the bonus-adjusted final
        // score.
        score_font.text = score_final.ToString();
        yield return new WaitForSeconds(0.4f);
        restart_btn.gameObject.SetActive(true);
        share_btn.gameObject.SetActive(true);
        iTween.ColorFrom(restart_btn.gameObject, iTween.Hash("a", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.ColorFrom(share_btn.gameObject, iTween.Hash("a", 0, "time", 0.5f, "easetype", iTween.EaseType.linear));

        // ScoreMax also writes the new best to PlayerPrefs, so it is called only once per results
        // pass.
        if (EndDataCrol.Instance.ScoreMax(score_final))
        {
            newRecord.SetActive(true);
            iTween.ScaleFrom (newRecord, iTween.Hash ("x", 0, "y", 0, "time", 0.2f, "easetype", iTween.EaseType.linear));
            yield return new WaitForSeconds(1f);
        }
        restart_btn.gameObject.SetActive(true);
        share_btn.gameObject.SetActive(true);

    }
    /// <summary>
    /// Asks SenceManager to handle the "GameReStart" event.
    /// </summary>
    public void Restart_Btn()
    {
        SenceManager.Instance.GameEvent("GameReStart");
    }
    void Share_Btn()
    {

    }
	void Update () {
	
	}
}
