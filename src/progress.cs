/*
 * Handles a resurrection prompt with two buttons, Confirm and Res_Btn. While it is enabled,
 * gameplay input stops because playing.GameIsStart is cleared, and ManagerAll is switched to index
 * 6; disabling restores the flag. The first Down highlights Res_Btn, and Left and Right then
 * choose between the two. Confirm either resurrects, when PlayerPrefs holds at least 20 diamonds,
 * or cancels.
 */
using UnityEngine;
using System.Collections;

public class progress : MonoBehaviour {

    public GameObject Confirm;

    public GameObject Res_Btn;

    public AudioClip selectAudio;

    private bool isSelecting;

    /// <summary>
    /// 0 means nothing chosen yet, 1 is Confirm (resurrect) and 2 is Res_Btn (cancel); confirming
    /// with 0 does nothing.
    /// </summary>
    private int selectObj;
    public GameObject BuyDiamondBG;
    // Use this for initialization
    void Start () {
        isSelecting = false;
        selectObj = 0;
	}


    void OnEnable()
    {
        playing.GameIsStart = false;
        ManagerAll.Instance.change(6);
    }
    void OnDisable()
    {
        // Clearing isSelecting here makes each opening start unselected, so Down is needed again
        // before confirm works.
        isSelecting = false;
        playing.GameIsStart = true;
        

    }
    
    // Update is called once per frame
    void Update () {

        if( !isSelecting && Input.GetKeyDown(KeyCode.DownArrow) )
        {
            EffectMusicController.Instance.Play(selectAudio);
            isSelecting = true;
            Res_Btn.gameObject.transform.localScale = new Vector3(1.2f, 1.4f, 1.4f);
            Confirm.gameObject.transform.localScale = new Vector3(1, 1, 1);
            selectObj = 2;
        }

        if ( isSelecting && Input.GetKeyDown(KeyCode.RightArrow) )
        {
            EffectMusicController.Instance.Play(selectAudio);
            Confirm.gameObject.transform.localScale = new Vector3(1.2f, 1.4f, 1.4f);
            Res_Btn.gameObject.transform.localScale = new Vector3(1, 1, 1);
            selectObj = 1;
        }
        if( isSelecting && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            EffectMusicController.Instance.Play(selectAudio);
            Confirm.gameObject.transform.localScale = new Vector3(1, 1, 1);
            Res_Btn.gameObject.transform.localScale = new Vector3(1.2f, 1.4f, 1.4f);
            selectObj = 2;
        }
        if(isSelecting)
        {
            if (Input.GetKeyDown((KeyCode)10) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space))
            {EffectMusicController.Instance.Play(selectAudio);

                // 复活
                if (selectObj == 1 )
                {
                    // GetInt returns 0 when the key is missing. With, say, 19 diamonds stored, the
                    // resurrect is refused and the oo child flashes instead.
                    if (PlayerPrefs.GetInt("diamonds") >= 20)
                    {
                        Resurrectips.Instance.Resurrection_Btn();
                     

                        ManagerAll.Instance.change(5);
                    }
                    else
                    {
                        StartCoroutine("waitforno");
                    }

                }
                // 取消
                if (selectObj == 2)
                {
                    // Cancel hands off to Resurrectips and moves ManagerAll to index 8.
                    Resurrectips.Instance.Cancle_Btn();
                    ManagerAll.Instance.change(8);
                }
            }
        }



    }

    /// <summary>
    /// The same 1.2 s flash as playing.waitforno, but it looks up the oo child at every step, so
    /// that child must exist under this object.
    /// </summary>
    System.Collections.IEnumerator waitforno()
    {

        transform.FindChild("oo").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.1f);
        yield return new WaitForSeconds(0.1f);
        transform.FindChild("oo").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.2f);
        yield return new WaitForSeconds(0.1f);
        transform.FindChild("oo").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
        yield return new WaitForSeconds(0.1f);
        transform.FindChild("oo").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.8f);
        transform.FindChild("oo").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.6f);
        yield return new WaitForSeconds(0.1f);
        transform.FindChild("oo").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
    }
}
