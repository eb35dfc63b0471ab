/*
 * Handles the title screen's single start button while the static IsLeft is true. Down or Right
 * enlarges the button to 1.2 and switches ManagerAll to index 1, and Left shrinks it back. Confirm
 * works only while the button is enlarged.
 */
using UnityEngine;

public class startBG : MonoBehaviour {

    public GameObject startbutton;
    public AudioClip selectAudio;

    public static bool IsLeft;

    void Start()
    {
        IsLeft = true;
    }
	// Update is called once per frame
	void Update () {

        if (!IsLeft )
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.RightArrow))
        {
            EffectMusicController.Instance.Play(selectAudio);

            startbutton.gameObject.transform.localScale = new Vector3(1.2f,1.2f,1.2f);

            ManagerAll.Instance.change(1);
        }

        if(Input.GetKeyDown(KeyCode.LeftArrow))
        {
            EffectMusicController.Instance.Play(selectAudio);

            startbutton.gameObject.transform.localScale = new Vector3(1f,1f,1f);
        }

        // The button's scale doubles as the selected flag: confirm is accepted only while it
        // equals 1.2 on every axis.
        if (startbutton.gameObject.transform.localScale == new Vector3(1.2f, 1.2f, 1.2f))
        {
            if (Input.GetKeyDown((KeyCode)10) || Input.GetKeyDown((KeyCode)23)  || Input.GetKeyDown((KeyCode)66) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space))
            {
                startbutton.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

                BtnCrol.Instance.Title_Right();

                // Clearing IsLeft makes the early return above skip all input here until the flag
                // is set true again.
                IsLeft = false;
                ManagerAll.Instance.change(2);

            }
        }
	}
}
