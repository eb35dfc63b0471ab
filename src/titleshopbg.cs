/*
 * Moves a keyboard or gamepad focus over the title shop buttons. Entries sit in two columns: y 0
 * holds six in selectList and y 1 holds five in selectList1, with x as the row. selected scales
 * the focused entry up, and ThisReNew restores it. Arrow keys move the focus only once focus mode
 * is on, and a confirm key runs the action bound to the current cell and then leaves focus mode.
 * Input is ignored while startBG.IsLeft is set.
 */
using UnityEngine;

public class titleshopbg : MonoBehaviour {
	public static titleshopbg Instance;
	
	public GameObject[] selectList;
	public GameObject[] selectList1;
	public GameObject bg;
	public GameObject returnbg;
	public GameObject thingButton1;
	public GameObject thingButton2;
	public GameObject thingButton3;
	public GameObject thingButton4;
	public GameObject Diamonds;
	public GameObject Sprite0;
	public GameObject Sprite1;
	public GameObject Enter_player;
	public GameObject GameStart_Btn;
	
	public AudioClip selectAudio;

	bool isSelecting;//开关
	public int x;
	public int y;
	int lastX;
	int lastY;

	// Use this for initialization
	void Start () {
		Instance = this;
		isSelecting = false;
		// Default focus is column 1, row 4, which is GameStart_Btn.
		setXY (4, 1); //默认的位
		
		// These fixed layouts replace any arrays assigned in the inspector.
		selectList = new GameObject[6];
		selectList1 = new GameObject[5];
		selectList[0]=bg;
		selectList[1]=returnbg;
		selectList[2]=thingButton1;
		selectList[3]=thingButton2;
		selectList[4]=thingButton3;
		selectList[5]=thingButton4;
		selectList1[0]=Diamonds;
		selectList1[1]=Sprite0;
		selectList1[2]=Sprite1;
		selectList1[3]=Enter_player;
		selectList1[4]=GameStart_Btn;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.DownArrow)){
			print ("s"+isSelecting);
			print ("startBG.IsLeft:" + startBG.IsLeft);
		}



		// While IsLeft is true nothing below runs; confirming cell (1,0) sets it.
		if(startBG.IsLeft)
			return;
		
		// The entering branches run before the move branches in the same frame; a Down that
		// enters focus mode only highlights the current entry.
		if(isSelecting==false && Input.GetKeyDown(KeyCode.DownArrow)){//选中
			selected();
			ManagerAll.Instance.change(2);
			isSelecting=true;
			return;
		}
		
		// This branch does not return, so the Up move below also runs in the same frame: x drops
		// to -1, is clamped back to 0, and (0,0) is highlighted again.
		if(isSelecting==false && Input.GetKeyDown(KeyCode.UpArrow)){//选中
			setXY (0, 0);
			selected();
			isSelecting=true;
		}
		
		if (isSelecting==true && Input.GetKeyDown (KeyCode.DownArrow)) {
			x++;
			// The clamps keep x inside its column: at most 5 in column 0 and 4 in column 1.
			if(y==0){
				if(x>5){
					x=5;
				}
			}
			else if(y==1){
				if(x>4){
					x=4;
				}
			}
			selected ();
		}
		if (isSelecting==true && Input.GetKeyDown(KeyCode.UpArrow)) {
			x--;
			if(x<0){
				x=0;
			}
			selected();
		}
		// Moving left keeps x, since every row of column 1 also exists in column 0.
		if (isSelecting==true && Input.GetKeyDown(KeyCode.LeftArrow)){
			y=0;
			selected();
		}
		if(isSelecting==true && Input.GetKeyDown(KeyCode.RightArrow)){
			y=1;
			// Column 1 has no row 5, so x 5 becomes 4.
			if(x==5){
				x=4;
			}
			selected();
		}
		if(isSelecting==true){
			if(Input.GetKeyDown((KeyCode)10) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.Space)){
				EffectMusicController.Instance.Play(selectAudio);
				// Each cell runs its BtnCrol, TitleDataCrol or EasySDK calls, and most also switch
				// the ManagerAll screen; cell (1,1) only plays the sound and stays focused.
				if(x==4 && y==1){
					BtnCrol.Instance.GameStart_Btn();
					ThisReNew();
					ManagerAll.Instance.change(5);
				}
				if(x==3 && y==1){
					BtnCrol.Instance.player_Btn();
					ManagerAll.Instance.change(10);
					ThisReNew();
				}
				if(x==2 && y==1){
					BtnCrol.Instance.Festival_Btn();
					ManagerAll.Instance.change(9);
					ThisReNew();
				}
				if(x==1 && y==1){
					
				}
				if(x==0 && y==1){
					BtnCrol.Instance.Diamond_Btn();
					ManagerAll.Instance.change(4);
					ThisReNew();
				}
				if(x==0 && y==0){
					BtnCrol.Instance.Physical_Btn();
					ManagerAll.Instance.change(3);
					ThisReNew();
				}
				if(x==1 && y==0){
					BtnCrol.Instance.Title_Left();
					ManagerAll.Instance.change(1);
					startBG.IsLeft=true;
					ThisReNew();
				}
				if(x==2 && y==0){
					TitleDataCrol.instance.ResBuyBtn();
					EasySDK.Instance.buy_fuhuo();
					ThisReNew();
				}
				if(x==3 && y==0){
					TitleDataCrol.instance.WoundPasteBuyBtn();
					EasySDK.Instance.buy_25();
					ThisReNew();
				}
				if(x==4 && y==0){
					TitleDataCrol.instance.SprintBuyBtn();
					EasySDK.Instance.buy_15();
					ThisReNew();
				}
				if(x==5 && y==0){
					TitleDataCrol.instance.ShieldBuyBtn();
					EasySDK.Instance.buy_dixiao();
					ThisReNew();
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the cell and the focus flag from outside without rescaling any entry.
	/// </summary>
	public void ReSet(int x, int y, bool s){
		this.x = x;
		this.y = y;
		isSelecting = s;
	}

	public void setXY(int x, int y)
	{	
		this.x = x;
		this.y = y;
	}
	
	void selected ()
	{
		EffectMusicController.Instance.Play(selectAudio);

		// lastX and lastY start at 0, so the first call restores selectList[0]; restoring before
		// enlarging means that reselecting the same cell still leaves it enlarged.
		if (lastY == 0) {
			selectList[lastX].gameObject.transform.localScale=new Vector3(1f, 1f, 1f);
		}
		else if(lastY==1) {
			selectList1[lastX].gameObject.transform.localScale=new Vector3(1f, 1f, 1f);
		}

		if (y == 0) {
			selectList[x].gameObject.transform.localScale=new Vector3(1.08f, 1.4f, 1.4f);
		}
		else if(y==1) {
			selectList1[x].gameObject.transform.localScale=new Vector3(1.2f, 1.4f, 1.4f);
		}

		lastX = x;
		lastY = y;
	}
	/// <summary>
	/// Restores the current cell's scale and turns focus mode off, so the next arrow press enters
	/// focus again instead of moving.
	/// </summary>
	private void ThisReNew(){
		if (y == 0) {
			selectList[x].gameObject.transform.localScale=new Vector3(1f, 1f, 1f);
		}
		else if(y==1) {
			selectList1[x].gameObject.transform.localScale=new Vector3(1f, 1f, 1f);
		}
		
		isSelecting=false;
	}
	private void DisableOther(){
	}
}
