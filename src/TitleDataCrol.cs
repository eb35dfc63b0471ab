/*
 * Holds the title-screen wallet and consumable counts. OnEnable loads them from PlayerPrefs, fills
 * the labels and checks whether the achievement badge should show. The buy methods deduct
 * diamonds, log the spend under diamonds_used, save the balance through DataUpdate, then save and
 * display the raised count; if the balance is too low, they open the diamond screen through
 * btnCrol instead. Top-ups record purchased amounts under diamonds_buy, and the bundle methods
 * grant several items and diamonds at once. diamonds and bloodMoney are static, so all callers
 * share one balance.
 */
using UnityEngine;

public class TitleDataCrol : MonoBehaviour {
	public static TitleDataCrol instance;
	
	public int resNum;
	public int woundPasteNum;
	public int sprintNum;
	public int shieldNum;
	
	public tk2dTextMesh diamondsFont;
	/// <summary>
	/// Shared balances; the stored diamonds value only changes when DataUpdate or a direct SetInt
	/// writes it.
	/// </summary>
	public static int diamonds;
	public static int bloodMoney;

	public tk2dTextMesh[] NumFont;

	/// <summary>
	/// Which of the three badge slots in TitleCrol (1 to 3) the next achievement tap fills.
	/// </summary>
	public int titleChoose;

	public tk2dSprite money;
	public tk2dTextMesh moneynumber;

	public BtnCrol btnCrol;
	public DataCrol datacrol;
	
	public tk2dTextMesh levelFont;
	public tk2dTextMesh skillFont;
	public tk2dTextMesh scoreFont;
	public tk2dTextMesh levelChickFont;
	public tk2dClippedSprite levelSprint;

	public tk2dSprite news;
	
	public static TitleDataCrol Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(TitleDataCrol)) as TitleDataCrol;
				
				if (instance == null)
				{
					var obj = new GameObject();
					DontDestroyOnLoad(obj);
					obj.hideFlags = HideFlags.HideInHierarchy;
					instance = obj.AddComponent<TitleDataCrol>();
				}
			}
			return instance;
		}
	}
	
	// Use this for initialization
	void Start () {
	}
	void OnEnable () {
		resNum = PlayerPrefs.GetInt ("resurrectionNum");
		woundPasteNum = PlayerPrefs.GetInt ("woundPasteNum");
		sprintNum = PlayerPrefs.GetInt ("sprintNum");
		shieldNum = PlayerPrefs.GetInt ("shieldNum");
		diamonds = PlayerPrefs.GetInt ("diamonds");
		bloodMoney = PlayerPrefs.GetInt ("bloodMoney");
		diamondsFont.text = diamonds.ToString ();
		// DataUpdate rewrites the balance just read and also runs AchieveCheck once before the
		// explicit call below.
		DataUpdate ();
		
		// Slot numbers 1, 5, 6 and 7 select NumFont entries 0, 4, 5 and 6.
		DataNum (1,resNum);
		DataNum (5,woundPasteNum);
		DataNum (6,sprintNum);
		DataNum (7,shieldNum);

		LevelUp ();

		AchieveCheck ();
	}
	public void AchieveCheck(){
		// The news badge shows whenever AchievementInit returns anything non-null.
		if (AchievementConteneManager.Instance.AchievementInit () != null) {
			news.gameObject.SetActive(true);
		} else {
			news.gameObject.SetActive(false);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void ChickDataUpdata(){
		int level = PlayerPrefs.GetInt ("level_chicken");
		levelFont.text = level.ToString();
		
		// Values are stored as fractions, so 0.125 displays as 12.5%.
		float skill_Effect_Base = datacrol.skill_effect_chicken;
		skillFont.text = (skill_Effect_Base*100).ToString("f1") + "%";
		
		float performance_Addition = datacrol.performance_addtion_chicken;
		scoreFont.text = (performance_Addition*100).ToString("f1") + "%";
		levelChickFont.text =level.ToString ()+"/60";
		// Level is out of 60, so level 30 clips the bar to half width.
		levelSprint.ClipRect = new Rect(0,0,level/60.0f,1);
	}
	
	public void LevelUp(){
		// Shows level_chicken, capped at 20.
		if (PlayerPrefs.GetInt ("level_chicken") < 20) {
			moneynumber.text = PlayerPrefs.GetInt ("level_chicken").ToString ();
		} else {
			moneynumber.text = 20.ToString ();
		}
	}
	
	public void ResBuyBtn(){
		// Each buy follows the same order: check price, deduct, add the price to diamonds_used,
		// save the balance, then raise, show and save the count. Prices are 15 for resurrection, 5
		// for wound paste, 10 for sprint and 10 for shield.
		if (diamonds >= 15) {
			diamonds -= 15;
			PlayerPrefs.SetInt ("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + 15);
			DataUpdate ();
			resNum ++;
			DataNum (1,resNum);
			PlayerPrefs.SetInt ("resurrectionNum", resNum);
		} else {
			btnCrol.Diamond_Btn ();
		}
	}
	public void WoundPasteBuyBtn(){
		if (diamonds >= 5) {
			diamonds -= 5;
			PlayerPrefs.SetInt ("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + 5);
			DataUpdate ();
			woundPasteNum ++;
			DataNum (5,woundPasteNum);
			PlayerPrefs.SetInt ("woundPasteNum", woundPasteNum);
		} else {
			btnCrol.Diamond_Btn ();
		}
	}
	public void SprintBuyBtn(){
		if (diamonds >= 10) {
			diamonds -= 10;
			PlayerPrefs.SetInt ("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + 10);
			DataUpdate ();
			sprintNum ++;
			DataNum (6,sprintNum);
			PlayerPrefs.SetInt ("sprintNum", sprintNum);
		} else {
			btnCrol.Diamond_Btn ();
		}
	}
	public void ShieldBuyBtn(){
		if (diamonds >= 10) {
			diamonds -= 10;
			PlayerPrefs.SetInt ("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + 10);
			DataUpdate ();
			shieldNum++;
			DataNum (7,shieldNum);
			PlayerPrefs.SetInt ("shieldNum", shieldNum);
		} else {
			btnCrol.Diamond_Btn ();
		}
	}
	
	public void DataUpdate(){
		// If AchieveCheck throws a UnityException, the catch still saves and shows the balance, so
		// such an exception does not skip saving.
		try{
			AchieveCheck();
			PlayerPrefs.SetInt ("diamonds", diamonds);
			diamondsFont.text = diamonds.ToString ();
		}catch(UnityException e){
			print(e.ToString ());
			PlayerPrefs.SetInt ("diamonds", diamonds);
			diamondsFont.text = diamonds.ToString ();
		}
	}
	public void AchieveUpdate(){
		diamonds = PlayerPrefs.GetInt ("diamonds");
		diamondsFont.text = diamonds.ToString ();
	}
	/// <summary>
	/// Subtracts a from the shared bloodMoney with no balance check here.
	/// </summary>
	public void levelGold(int a){
		bloodMoney -= a;
		DataUpdate ();
	}
	
	/// <summary>
	/// Deducts a without checking the balance, so callers must check it first.
	/// </summary>
	public void LevelDiamonds(int a){
		diamonds -= a;
		DataUpdate ();
	}
	/// <summary>
	/// 这个是一次性购买增加物护的数量
	/// </summary>
	/// <param name="i">1 复活 / 5 伤口贴布 / 6 冲刺 / 7 护盾</param>
	private void DataNum(int i, int a){
		// A count of 1 or more is shown on its label; 0 or below hides the label.
		if (a >= 1) {
			NumFont[i - 1].text = a.ToString ();
			NumFont[i - 1].gameObject.SetActive(true);
		}
		if(a<=0)
		{
			NumFont[i - 1].gameObject.SetActive(false);
		}
	}
	public void PhysicalAdd5(){
		// Stamina packs: 10, 30, 100 and 300 diamonds buy 5, 20, 100 and 600 CurrentLife, and
		// TimeSystem.Check runs after each grant.
		if (diamonds >= 10) {
			diamonds-=10;
			PlayerPrefs.SetInt ("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + 10);
			DataUpdate();
			PlayerPrefs.SetInt("CurrentLife",PlayerPrefs.GetInt("CurrentLife")+5);
			TimeSystem.Instance.Check();
		} else {
			btnCrol.Diamond_Btn();
		}
	}
	public void PhysicalAdd20(){
		if (diamonds >= 30) {
			diamonds-=30;
			PlayerPrefs.SetInt ("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + 30);
			DataUpdate();
			PlayerPrefs.SetInt("CurrentLife",PlayerPrefs.GetInt("CurrentLife")+20);
			TimeSystem.Instance.Check();
		} else {
			btnCrol.Diamond_Btn();
		}
	}
	public void PhysicalAdd100(){
		if (diamonds >= 100) {
			diamonds-=100;
			PlayerPrefs.SetInt ("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + 100);
			DataUpdate();
			PlayerPrefs.SetInt("CurrentLife",PlayerPrefs.GetInt("CurrentLife")+100);
			TimeSystem.Instance.Check();
		} else {
			btnCrol.Diamond_Btn();
		}
	}
	public void PhysicalAdd600(){
		if (diamonds >= 300) {
			diamonds-=300;
			PlayerPrefs.SetInt ("diamonds_used", PlayerPrefs.GetInt("diamonds_used") + 300);
			DataUpdate();
			PlayerPrefs.SetInt("CurrentLife",PlayerPrefs.GetInt("CurrentLife")+600);
			TimeSystem.Instance.Check();
		} else {
			btnCrol.Diamond_Btn();
		}
	}
	public void DiamondsAdd30(){
		// Top-ups add to diamonds_buy and the balance; DiamondsTempAdd30 writes the balance
		// directly and so skips AchieveCheck.
		PlayerPrefs.SetInt ("diamonds_buy", PlayerPrefs.GetInt("diamonds_buy") + 30);
		diamonds+=30;
		DataUpdate ();
	}

	public void DiamondsTempAdd30(){
		PlayerPrefs.SetInt ("diamonds_buy", PlayerPrefs.GetInt("diamonds_buy") + 30);
		diamonds+=30;
		PlayerPrefs.SetInt ("diamonds", diamonds);
		diamondsFont.text = diamonds.ToString ();
	}
	public void DiamondsAdd100(){
		PlayerPrefs.SetInt ("diamonds_buy", PlayerPrefs.GetInt("diamonds_buy") + 100);
		diamonds+=100;
		DataUpdate ();
	}
	public void DiamondsAdd300(){
		PlayerPrefs.SetInt ("diamonds_buy", PlayerPrefs.GetInt("diamonds_buy") + 300);
		diamonds+=300;
		DataUpdate ();
	}
	public void DiamondsAdd1000(){
		PlayerPrefs.SetInt ("diamonds_buy", PlayerPrefs.GetInt("diamonds_buy") + 1000);
		diamonds+=1000;
		DataUpdate ();
	}

	/// <summary>
	/// Bundles add items plus 100 diamonds without touching diamonds_used or AchieveCheck, then set
	/// buyStyle1 or buyStyle2 to 1. Style 1 gives 5 each of resurrection, wound paste and sprint;
	/// style 2 gives 2, 2 and 3; neither includes shields.
	/// </summary>
	public void BuyStyle1(){
		resNum += 5;
		PlayerPrefs.SetInt ("resurrectionNum", resNum);
		DataNum (1, resNum);

		woundPasteNum += 5;
		PlayerPrefs.SetInt ("woundPasteNum", woundPasteNum);
		DataNum (5, woundPasteNum);

		sprintNum += 5;
		PlayerPrefs.SetInt ("sprintNum", sprintNum);
		DataNum (6, sprintNum);

		diamonds+=100;
		diamondsFont.text = diamonds.ToString ();
		PlayerPrefs.SetInt ("diamonds", diamonds);

		PlayerPrefs.SetInt ("buyStyle1",1);
	}
	
	public void BuyStyle2(){
		resNum += 2;
		PlayerPrefs.SetInt ("resurrectionNum", resNum);
		DataNum (1, resNum);
		
		woundPasteNum += 2;
		PlayerPrefs.SetInt ("woundPasteNum", woundPasteNum);
		DataNum (5, woundPasteNum);
		
		sprintNum += 3;
		PlayerPrefs.SetInt ("sprintNum", sprintNum);
		DataNum (6, sprintNum);
		
		diamonds += 100;
		diamondsFont.text = diamonds.ToString ();
		PlayerPrefs.SetInt ("diamonds", diamonds);
		PlayerPrefs.SetInt ("buyStyle2", 1);
	}
}
