/*
 * Keyboard control for a panel of four diamond purchase entries and a close button, held in list
 * at indices 0 to 4. A SelectNumber of -1 means nothing is highlighted: Down starts at the first
 * entry, Up starts at the close button, and Left and Right then wrap around all five. Confirming
 * an entry calls the matching TitleDataCrol diamond method. Confirming close shows leftbt and
 * rusum, switches ManagerAll to index 6 and disables the panel. leftbt and rusum are hidden
 * whenever the panel opens.
 */
using UnityEngine;

public class reliveAgain : MonoBehaviour {
    public GameObject bg1, bg2, bg3, bg4, btClose,leftbt,rusum;
    private GameObject[] list;
    private int SelectNumber;
    public AudioClip selectAudio;


    void OnEnable()
    {
        // OnEnable runs before Start on the first opening, so it resets the state without touching
        // list, which Start fills.
        SelectNumber = -1;
        leftbt.gameObject.SetActive(false);
        rusum.gameObject.SetActive(false);
    }
    void OnDisable()
    {
        // The entry chosen last (the close button, when closed by it) is shrunk back for the next
        // opening.
        reset();
    }
	// Use this for initialization
	void Start () {
        list = new GameObject[5];
        list[0] = bg1;
        list[1] = bg2;
        list[2] = bg3;
        list[3] = bg4;
        list[4] = btClose;
        SelectNumber = -1;
	}
	
	// Update is called once per frame
	void Update () {

        if (SelectNumber == -1 && Input.GetKeyDown(KeyCode.DownArrow))
        {
            // reset runs before each move so only one entry is enlarged at a time; with
            // SelectNumber at -1 it does nothing.
            reset();
            EffectMusicController.Instance.Play(selectAudio);
            SelectNumber = 0;
            list[SelectNumber].gameObject.transform.localScale = new Vector3(1.1f,1.05f,1);
        }

        if (SelectNumber == -1 && Input.GetKeyDown(KeyCode.UpArrow))
        {
            reset();
            EffectMusicController.Instance.Play(selectAudio);
            SelectNumber = 4;
            list[SelectNumber].gameObject.transform.localScale = new Vector3(1.1f, 1.05f, 1);
        }

        if (SelectNumber != -1 && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            reset();
            EffectMusicController.Instance.Play(selectAudio);
            // Wraps: Left from 0 gives 4 (close), and Right from 4 gives 0.
            SelectNumber--;
            if (SelectNumber < 0)
            {
                SelectNumber = 4;
            }
            list[SelectNumber].gameObject.transform.localScale = new Vector3(1.1f, 1.05f, 1);
        }

        if (SelectNumber != -1 && Input.GetKeyDown(KeyCode.RightArrow))
        {
            reset();
            EffectMusicController.Instance.Play(selectAudio);
            SelectNumber++;
            if (SelectNumber > 4)
            {
                SelectNumber = 0;
            }
            list[SelectNumber].gameObject.transform.localScale = new Vector3(1.1f, 1.05f, 1);
        }

        if ( SelectNumber != -1 && Input.GetKeyDown((KeyCode)10) || Input.GetKeyDown((KeyCode)23) || Input.GetKeyDown((KeyCode)66) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space))
        {

            // Entries 0–3 map in order to the 30, 100, 300 and 1000 diamond methods, and the panel
            // stays open after them.
            if(SelectNumber == 0)
            {
                EffectMusicController.Instance.Play(selectAudio);
                TitleDataCrol.Instance.DiamondsAdd30();
            }
            if (SelectNumber == 1)
            {
                EffectMusicController.Instance.Play(selectAudio);
                TitleDataCrol.Instance.DiamondsAdd100();
            }
            if (SelectNumber == 2)
            {
                EffectMusicController.Instance.Play(selectAudio);
                TitleDataCrol.Instance.DiamondsAdd300();
            }
            if (SelectNumber == 3)
            {
                EffectMusicController.Instance.Play(selectAudio);
                TitleDataCrol.Instance.DiamondsAdd1000();
            }
            if (SelectNumber == 4)
            {
                EffectMusicController.Instance.Play(selectAudio);
                leftbt.gameObject.SetActive(true);
                rusum.gameObject.SetActive(true);
                ManagerAll.Instance.change(6);
                gameObject.SetActive(false);
            }
        }

	}

    void reset()
    {
        // The bounds check keeps -1, or any value outside 0–4, from indexing list.
        if ( -1< SelectNumber && SelectNumber < 5 )
        {
            list[SelectNumber].gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
