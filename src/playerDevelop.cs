/*
 * Keyboard navigation for a screen laid out as two columns. Column y 0 holds three entries (bg,
 * returnbg, Level_up_btn), and column y 1 holds five (Diamonds through GameStart_Btn). Up and Down
 * move x within a column with clamping, and Left and Right switch column. selected enlarges the
 * new entry and shrinks the previous one, which it tracks in lastX and lastY. Confirm calls a
 * BtnCrol action for the pair (x, y) and, for most pairs, switches ManagerAll to a scene index.
 * Start sets Instance so other scripts can reach the component.
 */
using UnityEngine;

public class playerDevelop : MonoBehaviour {

    public static playerDevelop Instance;

    public GameObject[] selectList;
    public GameObject[] selectList1;

    public GameObject bg, returnbg, Level_up_btn;

    public GameObject Diamonds, Sprite0, Sprite1, Enter_player, GameStart_Btn;

    public AudioClip selectAudio;

    bool isSelecting;

    /// <summary>
    /// x is the row and y the column. x must stay within 0–2 for y 0 and 0–4 for y 1, or the array
    /// lookups in selected and ThisReNew go out of range.
    /// </summary>
    public  int x;
    public  int y;

    int lastX,lastY;

	// Use this for initialization
	void Start () {

        Instance = this;

        isSelecting = false;
        // Starts on row 4 of column 1, which confirm maps to GameStart_Btn.
        setXY(4, 1);
        selectList = new GameObject[3];
        selectList1 = new GameObject[5];

        //选项对应的数组
        selectList[0] = bg;
        selectList[1] = returnbg;
        selectList[2] = Level_up_btn;
        //选项对应的数组2
        selectList1[0] = Diamonds;
        selectList1[1] = Sprite0;
        selectList1[2] = Sprite1;
        selectList1[3] = Enter_player;
        selectList1[4] = GameStart_Btn;


    }

	// Update is called once per frame
	void Update () {


        //选中选项
        if (!isSelecting && Input.GetKeyDown(KeyCode.DownArrow))
        {
            selected();
            isSelecting = true;
            // The first Down only highlights the current item; it moves nothing this frame.
            return;

            
        }
        if (!isSelecting && Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Jumps to the first entry of column 0. There is no return, so the Up block below also
            // runs this frame: x goes to -1, is clamped back to 0, and the same entry is
            // highlighted again.
            setXY(0, 0);

            selected();
            isSelecting = true;
        }

        //在选择上下改变选择项
        if (isSelecting && Input.GetKeyDown(KeyCode.DownArrow))
        {
            x++;
            // Clamps rather than wraps. For example, Down at x 2 in column 0 keeps x at 2, and at
            // x 4 in column 1 keeps x at 4.
            if (y == 0)
            {
                if (x > 2)
                {
                    x = 2;
                }
            }
            else if (y == 1)
            {
                if (x > 4)
                {
                    x = 4;
                }
            }

            selected();
        }
        if (isSelecting && Input.GetKeyDown(KeyCode.UpArrow))
        {
            x--;
            if (x < 0)
            {
                x = 0;
                
            }
            selected();
        }

        if (isSelecting && Input.GetKeyDown(KeyCode.LeftArrow))
        {
            y = 0;
            // Column 0 has only three entries, so a row of 3 or 4 is pulled to 2 when moving left.
            if (x > 2)
            {
                x = 2;
            }
            selected();
        }

        if (isSelecting && Input.GetKeyDown(KeyCode.RightArrow))
        {
            y = 1;
            // Moving right from row 2 lands on row 4 (GameStart_Btn); rows 0 and 1 keep their row
            // number.
            if(x == 2)
            {
                x = 4;
            }
            selected();
        }


        //确认按钮
        if (isSelecting )
        {
            if ( Input.GetKeyDown((KeyCode)10) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space))
            {EffectMusicController.Instance.Play(selectAudio);

                // Each pair calls its BtnCrol action. The pairs (3,1) and (2,0) make no
                // ManagerAll.change call, and the order of the BtnCrol and change calls differs
                // between entries.
                if (x == 4 && y == 1)
                {
                    BtnCrol.Instance.GameStart_Btn();
                    ThisReNew();
                    ManagerAll.Instance.change(5);
                }
                if (x ==3 && y == 1)
                {
                    BtnCrol.Instance.player_Btn();
                    ThisReNew();
                }
                if (x == 2 && y == 1)
                {
                    BtnCrol.Instance.Festival_Btn();
                    ManagerAll.Instance.change(9);
                    ThisReNew();
                }
                if (x == 1 && y == 1)
                {
                    ManagerAll.Instance.change(11);
                    BtnCrol.Instance.AchieveOpen();
                    ThisReNew();
                }
                if (x == 0 && y == 1)
                {
                    BtnCrol.Instance.Diamond_Btn();
                    ManagerAll.Instance.change(4);
                    ThisReNew();
                }
                if (x == 0 && y == 0)
                {
                    BtnCrol.Instance.Physical_Btn();
                    ManagerAll.Instance.change(3);
                    ThisReNew();
                }
                if (x == 1 && y == 0)
                {
                    ManagerAll.Instance.change(2);
                    BtnCrol.Instance.Shop_return();
                    ThisReNew();

                }
                if (x == 2 && y == 0)
                {
                    BtnCrol.Instance.ChickenLevelUp_Btn();

                    ThisReNew();

                }

            }
        }
	}

    public void setXY(int x,int y)
    {
        this.x = x;
        this.y = y;
    }
    void ThisReNew()
    {
        // Shrinks the current entry to scale 1 in whichever array y picks and leaves selection
        // mode, so the next Down or Up starts over.
        if (y == 0)
        {
            selectList[x].gameObject.transform.localScale = new Vector3(1f, 1f, 1f); 
        }
        else if ( y == 1)
        {
            selectList1[x].gameObject.transform.localScale = new Vector3(1f, 1f, 1f); 
        }
        isSelecting = false;
    }
    void selected()
    {
        EffectMusicController.Instance.Play(selectAudio);
        // Resets the previous entry first and then enlarges the current one. Column 0 grows to
        // 1.08 by 1.4 and column 1 to 1.2 by 1.4. lastX and lastY start at 0, so the first call
        // resets bg.
        if (lastY == 0)
        {
            selectList[lastX].gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else if (lastY == 1)
        {
            selectList1[lastX].gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            
        }

        if (y == 0)
        {
            selectList[x].gameObject.transform.localScale = new Vector3(1.08f, 1.4f, 1.4f);
        }
        else if (y == 1)
        {
            selectList1[x].gameObject.transform.localScale = new Vector3(1.2f, 1.4f, 1.4f);
           
        }

        lastX = x;
        lastY = y;
    }
}
