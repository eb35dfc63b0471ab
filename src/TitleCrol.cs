/*
 * Drives the title screen. Each time it is enabled, it starts the title music, shows the player's
 * level and experience as a clipped progress bar, and shows unlocked achievements and the three
 * chosen title badges from PlayerPrefs. Achieve1 to Achieve12 each pass a 1-based achievement
 * number to ChooseAchievement. ChooseAchievement writes that number into whichever badge slot
 * TitleDataCrol.titleChoose names.
 */
using UnityEngine;

public class TitleCrol : MonoBehaviour {
	public static TitleCrol instance;
	
	bool isSet;
	int choose1;
	int choose2;
	int choose3;

	public tk2dSprite[] titleSprite;

	public GameObject title;
	
	public tk2dTextMesh levelFont;
	public tk2dClippedSprite expClipedSprite;
	
	public tk2dSpriteAnimator animChick;
	public tk2dSprite[] achieveSprite;

	public AudioClip TitleMusic;

	/// <summary>
	/// Sprite names indexed by achievement number minus one; AchieveCheck and the badge slots both
	/// index it, so its order must match the honourstring positions and the Achieve1 to Achieve12
	/// handlers.
	/// </summary>
	public string[] achieveField = new string[]{"土豪","皮操","暴走","妙手","臻至巅峰1_03","有钱","菜鸟2_03","铁粉","大师","闪避大神1_03","臻至巅峰1_03","长跑小王子2_03"};


	public static TitleCrol Instance
	{
		get
		{
			// Lazy lookup: the first instance found in the scene is cached; if there is none, a
			// hidden GameObject that survives scene loads is created to host one.
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(TitleCrol)) as TitleCrol;
				
				if (instance == null)
				{
					var obj = new GameObject();
					DontDestroyOnLoad(obj);
					obj.hideFlags = HideFlags.HideInHierarchy;
					instance = obj.AddComponent<TitleCrol>();
				}
			}
			return instance;
		}
	}
	void Awake (){
	}
	
	void OnEnable () {
		BackgroundMusicController.Instance.Play(TitleMusic);
		// A slot value of 0 means no badge chosen, which is also what GetInt returns for a missing
		// key.
		choose1 = PlayerPrefs.GetInt ("choose1");
		choose2 = PlayerPrefs.GetInt ("choose2");
		choose3 = PlayerPrefs.GetInt ("choose3");
		isSet = false;
		
		InitialData ();
		animChick.Play ("chickwalk");
		AchieveCheck ();
	}
	private void InitialData(){
		int level = PlayerPrefs.GetInt ("level");
		levelFont.text = level.ToString ();
		// Experience needed grows with the square of the level: level 3 needs 25*2*2+500 = 600, so
		// 300 exp clips the bar to width 0.5.
		int levelExp = 25 * (level - 1) * (level - 1) + 500;
		expClipedSprite.ClipRect = new Rect(0,0,(float)PlayerPrefs.GetInt("exp")/levelExp,1);
	}
	
	// Use this for initialization
	void Start () {
		// The title grows from zero scale to its set scale over one second, with a slight
		// overshoot from easeOutBack.
		iTween.ScaleFrom (title, iTween.Hash ("x", 0, "y", 0, "time", 1.0f, "easetype", iTween.EaseType.easeOutBack));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void AchieveCheck(){
		string honourString;
		// Padded to 12 characters, since honourstring is empty until a first claim; a char with
		// code 1 marks that achievement as unlocked and enables its collider for picking.
		honourString = PlayerPrefs.GetString ("honourstring").PadRight (12);
		print (honourString);
		for (int i = 0; i < 12; i++) {
			if(honourString[i]==(char)1){
				achieveSprite[i].SetSprite (achieveField[i]);
				achieveSprite[i].gameObject.collider.enabled= true;
			}
		}
		// Stored choices run from 1 to 12, hence the minus one when indexing achieveField.
		if (choose1 != 0) {
			titleSprite[0].SetSprite(achieveField[choose1-1]);
		}
		if (choose2 != 0) {
			titleSprite[1].SetSprite(achieveField[choose2-1]);
		}
		if (choose3 != 0) {
			titleSprite[2].SetSprite(achieveField[choose3-1]);
		}
	}
	
	private void Set_Btn(){//设置按钮函数
		isSet = !isSet;
		if(isSet){
		}
		if(!isSet){
		}
	}
	private void ChooseAchievement(int i){
		// Only the slot named by titleChoose changes, and only if the same achievement is not
		// already in one of the other two slots; choosing it again for the same slot just rewrites
		// it.
		if (TitleDataCrol.Instance.titleChoose == 1 && choose2 != i && choose3 != i) {
			PlayerPrefs.SetInt ("choose1", i);
			choose1 = i;
			titleSprite [0].SetSprite (achieveField [i - 1]);
		}
		if (TitleDataCrol.Instance.titleChoose == 2 && choose3 != i && choose1 != i) {
			PlayerPrefs.SetInt ("choose2", i);
			choose2 = i;
			titleSprite [1].SetSprite (achieveField [i - 1]);
		}
		if (TitleDataCrol.Instance.titleChoose == 3) {
			if(choose1 != i && choose2 != i) {
				PlayerPrefs.SetInt ("choose3", i);
				choose3 = i;
				
				titleSprite [2].SetSprite (achieveField [i - 1]);
			}
		}
	}
	private void Achieve1(){
		ChooseAchievement (1);
	}
	private void Achieve2(){
		ChooseAchievement (2);
	}
	private void Achieve3(){
		ChooseAchievement (3);
	}
	private void Achieve4(){
		ChooseAchievement (4);
	}
	private void Achieve5(){
		ChooseAchievement (5);
	}
	private void Achieve6(){
		ChooseAchievement (6);
	}
	private void Achieve7(){
		ChooseAchievement (7);
	}
	private void Achieve8(){
		ChooseAchievement (8);
	}
	private void Achieve9(){
		ChooseAchievement (9);
	}
	private void Achieve10(){
		ChooseAchievement (10);
	}
	private void Achieve11(){
		ChooseAchievement (11);
	}
	private void Achieve12(){
		ChooseAchievement (12);
	}
}
