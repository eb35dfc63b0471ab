/*
 * Runs an achievement page with three tabs of six cards each. Only the item and endless tabs track
 * progress: each card's tier is stored under mode_ID, its progress counter under its key name, and
 * a finished card is flagged -1 in the allover array saved as "OverArray". AchievementInit fills
 * each card's texts, button sprite and glow animation. TurnToFirst then reorders showitems and
 * showendless so claimable cards come first, then open ones, then finished ones, and the news
 * badges follow whether anything is claimable. The tab methods slide the ordered cards from x 9 to
 * x 0, and ColliderWake enables the Fade collider for a second while they move. A claim handler
 * checks progress against the tier target, credits diamonds and a title through GetItemRecord and
 * spins the card; half a second later NextAch advances the tier, finishes the card past its last
 * tier and rebuilds the page.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class AchievementConteneManager : MonoBehaviour
{
	/// <summary>
	/// Enabled by ColliderWake and disabled by ColliderSleep one second later; every tab tween and
	/// every card spin goes through ColliderWake.
	/// </summary>
	public BoxCollider Fade;
	
	/// <summary>
	/// Backing field for Instance.
	/// </summary>
	public static AchievementConteneManager instance;//单件
	
    /// <summary>
    /// Cards in inspector order, where index i is achievement ID i. The claim handlers always act
    /// on items[i] and endless[i], never on the sorted show arrays.
    /// </summary>
    public GameObject[] items = new GameObject[6];//管理器数组
	public GameObject[] endless = new GameObject[6];
	/// <summary>
	/// Third tab. AchievementInit copies it into showround, but this class never fills or reorders
	/// its cards.
	/// </summary>
	public GameObject[] round = new GameObject[6];
	
	/// <summary>
	/// Shown by AchievementInit when at least one item card is claimable; endless_news does the
	/// same for endless cards.
	/// </summary>
	public tk2dSprite item_news;
	public tk2dSprite endless_news;
	
	/// <summary>
	/// Tab backgrounds. The active tab gets SortingOrder 4 and the other two get 2.
	/// </summary>
	public tk2dSlicedSprite Endless;
	public tk2dSlicedSprite Item;
	public tk2dSlicedSprite Round;
	
	/// <summary>
	/// Display order: the card in slot i is placed at startPos[i] or endPos[i]. AchievementInit
	/// resets these arrays to inspector order and TurnToFirst sorts them.
	/// </summary>
	GameObject[] showitems = new GameObject[6];//显示管理器数组
	GameObject[] showendless = new GameObject[6];
	GameObject[] showround = new GameObject[6];
	
	/// <summary>
	/// Finished flag per achievement, indexed by GetOverArray: 0 to 5 for item, 6 to 11 for
	/// endless. 0 means still open and -1 means every tier is claimed. NextAch writes and saves it.
	/// </summary>
	int[] allover = new int[18];
	
	/// <summary>
	/// Awake fills ten rows; the six-card arrays read indices 0 to 5.
	/// </summary>
	Vector3[] startPos = new Vector3[10];//管理器位置
	Vector3[] endPos = new Vector3[10];
	
	/// <summary>
	/// One full turn about X, applied by AchRotate.
	/// </summary>
	Vector3 achRotate=new Vector3(360,0,0);//滚动成就
	
	/// <summary>
	/// Local position that OnEnable and every tab tween reset the page to.
	/// </summary>
	Vector3 contextPos = new Vector3(0.05f,0,1);//成就容器坐标偏移量
	
	/// <summary>
	/// Carries the mode and ID of the pending claim from a claim handler to NextAch, which clears
	/// it.
	/// </summary>
	Hashtable achVals=new Hashtable();
	
	/// <summary>
	/// Scratch lists filled by AchievementInit and emptied by TurnToFirst. Nothing else clears
	/// them, so a card left in a list would show up again on the next build.
	/// </summary>
	ArrayList completedItemAch=new ArrayList();
	ArrayList completedEndlessAch=new ArrayList();
	ArrayList uncompletedItemAch=new ArrayList();
	ArrayList uncompletedEndlessAch=new ArrayList();
	ArrayList overItemAch=new ArrayList();
	ArrayList overEndlessAch=new ArrayList();
	
	
	 
	
	
	/// <summary>
	/// Tag-to-index pairs, the same as GetItemAch(string).
	/// </summary>
	static Dictionary<string , int> db = new Dictionary<string , int>() 
	{ 
		{ "diamonds_buy" , 0 } , 
		{ "shield_used" , 1 } , 
		{ "sprint_used" , 2 } , 
		{ "resurrection" , 3 } , 
		{ "level" , 4} , 
		{ "diamonds_used" , 5 } 
		
	};
	
	/// <summary>
	/// Tag-to-index pairs, the same as GetEndlessAch(string).
	/// </summary>
	static Dictionary<string , int> dd = new Dictionary<string , int>() 
	{ 
		{ "newplayer" , 0 } , 
		{ "game_board" , 1 } , 
		{ "score" , 2 } , 
		{ "disorder_miss" , 3 } , 
		{ "skills_used" , 4 } , 
		{ "distance" , 5} 
		
	};
	
	/// <summary>
	/// The twelve tags with the same indices GetOverArray(string) returns.
	/// </summary>
	static Dictionary<string , int> df = new Dictionary<string , int>() 
	{ 
		{ "diamonds_buy" , 0 } , 
		{ "shield_used" , 1 } , 
		{ "sprint_used" , 2 } , 
		{ "resurrection" , 3 } , 
		{ "level" , 4} , 
		{ "diamonds_used" , 5 } ,
		{ "newplayer" , 6 } , 
		{ "game_board" , 7 } , 
		{ "score" , 8 } , 
		{ "disorder_miss" , 9 } , 
		{ "skills_used" , 10 } , 
		{ "distance" , 11} 
		
	};
	
	static Dictionary<string , int> dg = new Dictionary<string , int>(){
		{"newplayer",0},
		{"game_board",1},
		{"score",2},
		{"disorder_miss",3},
		{"skills_used",5},
		{"distance",5}};
	
	/// <summary>
	/// One-based title slot for each item key. GetItemRecord subtracts 1 to index honourstring, so
	/// diamonds_used in slot 1 writes character 0.
	/// </summary>
	static Dictionary<string , int> itemTitleSlot = new Dictionary<string , int>(){
		{ "diamonds_buy",6},
		{ "shield_used" , 2 },
		{ "sprint_used" , 3 },
		{ "resurrection" , 4 },
		{ "level" , 5},
		{ "diamonds_used" , 1}};
	
	/// <summary>
	/// Endless titles take slots 7 to 12, which are characters 6 to 11, after the item titles.
	/// </summary>
	static Dictionary<string , int> endlessTitleSlot = new Dictionary<string , int>(){
		{"newplayer",7},
		{"game_board",8},
		{"score",9},
		{"disorder_miss",10},
		{"skills_used",11},
		{"distance",12}};
	
	/// <summary>
	/// Returns the cached component. Failing that it returns the first active one in the scene, and
	/// failing that it creates a hidden object that survives scene loads and adds the component to
	/// it.
	/// </summary>
	public static AchievementConteneManager Instance
	{
		get
		{
			if(instance==null)
			{
				instance=FindObjectOfType(typeof(AchievementConteneManager)) as AchievementConteneManager;
				if(instance==null)
				{
					GameObject obj=new GameObject();
					DontDestroyOnLoad(obj);
					obj.hideFlags=HideFlags.HideInHierarchy;
					instance=obj.AddComponent<AchievementConteneManager>();
				}
			}
			return instance;
		}
	}
		
	void Awake()
    {
		
		
		// Row i sits 1.2 units below row i-1, starting at y 0.9: row 0 is at 0.9, row 1 at -0.3
		// and row 5 at -5.1. endPos is the shown column at x 0, and startPos is the same row at x
		// 9, where hidden cards are parked.
		for (int i=0;i<10;i++)//初始化管理器位置
		{
			if(i<6)
			{
				// iTween is initialised only on the item cards.
				iTween.Init(items[i]);
			}
			endPos[i] = new Vector3(0, 0.9f-1.2f*i,-0.1f);
			startPos[i] = new Vector3(9, 0.9f-1.2f*i,-0.1f);
		}
		
		// Restores the finished flags that NextAch saves under "OverArray".
		allover = PlayerPrefsX.GetIntArray("OverArray", 0, 18);
    }

	/// <summary>
	/// Rebuilds and sorts the cards, then shows the item tab at once. Item cards snap to endPos
	/// with no slide, and endless and round cards are parked at startPos.
	/// </summary>
	private void OnEnable()//刷新页面
	{
		Debug.Log("OnEnable!!!!!!!!!!!!!!");
		AchievementInit();
		Endless.SortingOrder = 2;
		Round.SortingOrder=2;
		Item.SortingOrder=4;
		ColliderWake();
		transform.localPosition=contextPos;
		// Running tweens are stopped before snapping, so an unfinished slide cannot move a card
		// after it has been placed.
		for(int i=0;i<showendless.Length;i++)
        {
			iTween.Stop(showendless[i]);
			showendless[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showround.Length;i++)
        {
			iTween.Stop(showround[i]);
			showround[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showitems.Length;i++)
        {
			iTween.Stop(showitems[i]);
			showitems[i].transform.localPosition = endPos[i];
		}
		
	}
	/// <summary>
	/// Item tab: parks every card off to the right, then slides the item cards in one after
	/// another. Row i starts after 0.05 + 0.1*i s and takes 0.4 s, so row 5 lands at 0.95 s, within
	/// the second that ColliderWake keeps Fade enabled.
	/// </summary>
	public void ItemiTween()//点击特殊成就弹出页面
	{
		Debug.Log("ItemiTween");
		Endless.SortingOrder = 2;
		Round.SortingOrder=2;
		Item.SortingOrder=4;
		ColliderWake();
		transform.localPosition=contextPos;
		for(int i=0;i<showendless.Length;i++)
        {
			iTween.Stop(showendless[i]);
			showendless[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showround.Length;i++)
        {
			iTween.Stop(showround[i]);
			showround[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showitems.Length;i++)
        {
			iTween.Stop(showitems[i]);
			showitems[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showitems.Length;i++)
        {
			showitems[i].transform.localPosition = startPos[i];
            iTween.MoveTo(showitems[i].gameObject, iTween.Hash("islocal", true,"position", endPos[i], "time", 0.4f, "delay", 0.05f+0.1f*i));
        }
		Debug.Log("ItemiTweenOver");
	}
	/// <summary>
	/// Slides the item cards to their rows from wherever they are, all together over 0.4 s, without
	/// parking them first.
	/// </summary>
	void ItemComiTween()
	{
		ColliderWake();
		transform.localPosition=contextPos;
		for(int i=0;i<showitems.Length;i++)
        {
		}
		for(int i=0;i<showitems.Length;i++)
        {
			iTween.MoveTo(showitems[i].gameObject, iTween.Hash("islocal", true,"position", endPos[i], "time", 0.4f));
        }
	}
	///点击游戏周目成就弹出
	public void EndlessiTween()
	{
		// Same sequence as ItemiTween for the endless tab, with Endless brought to the front.
		Endless.SortingOrder = 4;
		Round.SortingOrder=2;
		Item.SortingOrder=2;
		ColliderWake();
		transform.localPosition=contextPos;
		for(int i=0;i<showitems.Length;i++)
        {
			iTween.Stop(showitems[i]);
			showitems[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showround.Length;i++)
        {
			iTween.Stop(showround[i]);
			showround[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showendless.Length;i++)
        {
			iTween.Stop(showendless[i]);
			showendless[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showendless.Length;i++)
        {
			showendless[i].transform.localPosition = startPos[i];
            iTween.MoveTo(showendless[i].gameObject, iTween.Hash("islocal", true,"position", endPos[i], "time", 0.4f, "delay", 0.05f+0.1f*i));
        }
	}
	/// <summary>
	/// Stops the endless tweens first so each card has one MoveTo, then slides all endless cards to
	/// their rows together.
	/// </summary>
	void EndlessComiTween()
	{
		ColliderWake();
		transform.localPosition=contextPos;
		for(int i=0;i<showendless.Length;i++)
        {              
			iTween.Stop(showendless[i]);
		}
		for(int i=0;i<showendless.Length;i++)
        {
			iTween.MoveTo(showendless[i].gameObject, iTween.Hash("islocal", true,"position", endPos[i], "time", 0.4f));
        }
	}
	///点击回合成就弹出
	void RoundiTween()
	{
		// Round-tab version of the staggered slide-in.
		Endless.SortingOrder = 2;
		Round.SortingOrder=4;
		Item.SortingOrder=2;
		ColliderWake();
		transform.localPosition=contextPos;
		for(int i=0;i<showitems.Length;i++)
        {
			iTween.Stop(showitems[i]);
			showitems[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showendless.Length;i++)
        {
			iTween.Stop(showendless[i]);
			showendless[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showround.Length;i++)
        {
			iTween.Stop(showround[i]);
			showround[i].transform.localPosition = startPos[i];
		}
		for(int i=0;i<showround.Length;i++)
        {
			showround[i].transform.localPosition = startPos[i];
			iTween.MoveTo(showround[i].gameObject, iTween.Hash("islocal", true,"position", endPos[i], "time", 0.4f, "delay", 0.05f+0.1f*i));
        }
	}
	///成就页面滑动
	void RoundComiTween()
	{
		// Unlike ItemComiTween and EndlessComiTween, this keeps the 0.05 + 0.1*i stagger, and like
		// them it does not park the cards first.
		ColliderWake();
		transform.localPosition=contextPos;
		for(int i=0;i<showround.Length;i++)
        {              
			iTween.Stop(showround[i]);
		}
		for(int i=0;i<showround.Length;i++)
        {
			iTween.MoveTo(showround[i].gameObject, iTween.Hash("islocal", true,"position", endPos[i], "time", 0.4f, "delay", 0.05f+0.1f*i));
        }
	}
	/// <summary>
	/// Called by name from the Invoke in ColliderWake.
	/// </summary>
	void ColliderSleep()
	{
		Fade.enabled=false;
	}
	void ColliderWake()
	{
		Fade.enabled=true;
		// Fade turns itself off one second after the latest call; an earlier queued
		// ColliderSleep is dropped so it cannot end the block early.
		CancelInvoke("ColliderSleep");
		this.Invoke("ColliderSleep",1);
	}
	/// <summary>
	/// Returns "all", "item", "endless" or null, depending on which groups have a claimable card,
	/// and shows the matching badges. Each call first restores inspector order, so sorting always
	/// starts from the same input. Card positions are not changed here; a tab tween or TurnToDown
	/// moves them.
	/// </summary>
	public string AchievementInit()//初始化
	{
		
		Debug.Log("AchievementInit!!!");
		// count tallies claimable item cards and uncount tallies claimable endless cards.
		int count=0;
		int uncount=0;
		for(int i=0;i<6;i++)
		{
			showitems[i]=items[i];
			showendless[i]=endless[i];
			showround[i]=round[i];
		}
		try
		{
			for(int i=0;i<6;i++)
			{
	               // A card is open while its allover entry is 0; any other value sends it to the
	               // finished branch.
	               if(allover[GetOverArray(showitems[i].tag)]==0)
	               {
	        
	                   // The two text meshes swap roles by layout. If the first is tagged Reward,
	                   // it takes the reward and the second takes the target; otherwise the roles
	                   // are reversed. A target of 1 or less, or the 1000000000 past-last-tier
	                   // value, is left blank, as for newplayer's target of 1.
	                   tk2dTextMesh[] temp= showitems[i].GetComponentsInChildren<tk2dTextMesh>();
	                   if(temp[0].tag=="Reward")
	                   {
	                       if(GetItemAchTarget(GetItemAch(showitems[i].tag))<=1||GetItemAchTarget(GetItemAch(showitems[i].tag))>=1000000000)
	                           temp[1].text=string.Empty;
	                       else temp[1].text=GetItemAchTarget(GetItemAch(showitems[i].tag)).ToString();
	                       temp[0].text=GetItemReward(GetItemAch(showitems[i].tag));
	                   }
	                   else 
	                   {
	                       Debug.Log(GetEndlessAchTarget(GetEndlessAch(showendless[i].tag)));
	                       if(GetItemAchTarget(GetItemAch(showitems[i].tag))<=1||GetItemAchTarget(GetItemAch(showitems[i].tag))>=1000000000)
	                           temp[0].text=string.Empty;
	                       else temp[0].text=GetItemAchTarget(GetItemAch(showitems[i].tag)).ToString();
	                       temp[1].text=GetItemReward(GetItemAch(showitems[i].tag));
	                   }
	                   // Claimable when the progress counter saved under the key name reaches the
	                   // current tier's target. For example, shield_used at tier 2 needs 5.
	                   if(PlayerPrefs.GetInt(GetItemAch(i))>=GetItemAchTarget(i))//完成的
	                   {
	                       count++;
	                       // Claimable card: the button sprite becomes linqu and the glow animator
	                       // is shown and played. The claim handler stops and hides it again.
	                       this.completedItemAch.Add(showitems[i]);
	                       Debug.Log("完成成就！！"+GetItemAch(i));
	                       foreach(tk2dSprite ts in showitems[i].GetComponentsInChildren<tk2dSprite>())
	                           if(ts.tag=="Botten")
	                              ts.SetSprite("linqu");

	                       showitems[i].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled = true;
	                       showitems[i].GetComponentInChildren<tk2dSpriteAnimator>().Play();
	                    
	                   
	                   }
	                   else 
	                   {
	                       Debug.Log("未完成成就！！"+GetItemAch(i));
	                       // Open but not yet reached: goes into the middle group with the fanhui
	                       // button.
	                       this.uncompletedItemAch.Add(showitems[i]);
	                                          
	                       foreach(tk2dSprite ts in showitems[i].GetComponentsInChildren<tk2dSprite>())
	                       if(ts.tag=="Botten")
	                           ts.SetSprite("fanhui");
	                   }
               }
               else 
               {
	               // Finished card: its texts are cleared only in the Reward-first layout, its
	               // button becomes wan, and it goes into the last group.
	               tk2dTextMesh[] temp= showitems[i].GetComponentsInChildren<tk2dTextMesh>();
	               if(temp[0].tag=="Reward")
	               {
	                   temp[1].text = string.Empty;
	                   temp[0].text = string.Empty;
	               }
	               overItemAch.Add(showitems[i]);
	
	               foreach(tk2dSprite ts in showitems[i].GetComponentsInChildren<tk2dSprite>())
	               if(ts.tag=="Botten")
	                   ts.SetSprite("wan");
               }
               // An endless card whose tag GetOverArray does not know goes into no list. It keeps
               // the slot it was copied to unless TurnToFirst writes over that slot.
               if(GetOverArray(showendless[i].tag)!=-1)
               {
		               if(allover[GetOverArray(showendless[i].tag)]==0)
		               {
		                    tk2dTextMesh[] temp= showendless[i].GetComponentsInChildren<tk2dTextMesh>();
		                   if(temp[0].tag=="Reward")
		                   {
		                       if(GetEndlessAchTarget(GetEndlessAch(showendless[i].tag))<=1||GetEndlessAchTarget(GetEndlessAch(showendless[i].tag))>=1000000000)
		                           temp[1].text=string.Empty;
		                       else temp[1].text=GetEndlessAchTarget(GetEndlessAch(showendless[i].tag)).ToString();
		                       temp[0].text=GetEndlessReward(GetEndlessAch(showendless[i].tag));
		                   }
		                   else
		                   {
		                       if(GetEndlessAchTarget(GetEndlessAch(showendless[i].tag))<=1||GetEndlessAchTarget(GetEndlessAch(showendless[i].tag))>=1000000000)
		                           temp[0].text=string.Empty;
		                       else temp[0].text=GetEndlessAchTarget(GetEndlessAch(showendless[i].tag)).ToString();
		                       temp[1].text=GetEndlessReward(GetEndlessAch(showendless[i].tag));
		                   }
	                   
		                   // Same test for endless cards. For example, game_board at tier 3 needs
		                   // 50.
		                   if(PlayerPrefs.GetInt(GetEndlessAch(i))>=GetEndlessAchTarget(i))//完成的
		                   {
		                       
		                       uncount++;
		                       completedEndlessAch.Add(showendless[i]);
		                       Debug.Log("完成成就！！"+GetEndlessAch(i));
		                       foreach(tk2dSprite ts in showendless[i].GetComponentsInChildren<tk2dSprite>())
	                              if(ts.tag=="Botten")
	                                  ts.SetSprite("linqu");
	                      
		                       showendless[i].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled = true;
		                       showendless[i].GetComponentInChildren<tk2dSpriteAnimator>().Play();
		                   
		                   }
		                   else 
		                   {
		                       Debug.Log("未完成成就！！"+GetEndlessAch(i));
		                       uncompletedEndlessAch.Add(showendless[i]);
		                       foreach(tk2dSprite ts in showendless[i].GetComponentsInChildren<tk2dSprite>())
		                           if(ts.tag=="Botten")
		                              ts.SetSprite("fanhui");
		                   }
                }
                else
                {
	               tk2dTextMesh[] temp= showendless[i].GetComponentsInChildren<tk2dTextMesh>();
	               if(temp[0].tag=="Reward")
	               {
	                   temp[1].text = string.Empty;
	                   temp[0].text = string.Empty;
	               }

	               overEndlessAch.Add(showendless[i]);

	               foreach(tk2dSprite ts in showendless[i].GetComponentsInChildren<tk2dSprite>())
	               {
	                   Debug.Log(ts.tag);
	                   if(ts.tag=="Botten")
	                       ts.SetSprite("wan");
	               }
                }
               }
	
	            // Sorting waits for the last card so that all six have been classified.
	            if(i==5)
	            {
	                TurnToFirst("item",completedItemAch,uncompletedItemAch,overItemAch);
	                TurnToFirst("endless",completedEndlessAch,uncompletedEndlessAch,overEndlessAch);
	            }
	            
        	}
        } 
        catch(UnityException e)
        {
      	   print(e.ToString());
        }
        // Both groups claimable: both badges are shown.
        if(count>0&&uncount>0)
        {
            item_news.gameObject.SetActive(true);
            endless_news.gameObject.SetActive(true);
            return "all";
        }
        else if(count>0)
        {
            item_news.gameObject.SetActive(true);
            endless_news.gameObject.SetActive(false);
            return "item";
        }
        else if(uncount>0)
        {
            item_news.gameObject.SetActive(false);
            endless_news.gameObject.SetActive(true);
            return "endless";
        }
        else
        {
            item_news.gameObject.SetActive(false);
            endless_news.gameObject.SetActive(false);
            return null;
        }
	}
	
	/// <summary>
	/// Writes the three groups into display slots 0 to 5 in the order completed, uncompleted,
	/// finished. For example, 2, 3 and 1 cards give slots 0-1 from completed, 2-4 from uncompleted
	/// and 5 from over. If fewer than six cards were sorted, the later slots keep what they held. A
	/// mode other than item, endless or round writes nothing.
	/// </summary>
	void TurnToFirst(string mode,ArrayList completedAch,ArrayList uncompletedAch,ArrayList overAch)
	{
		for(int i=0;i<6;i++)
		{
			if(i<completedAch.Count)
			{
				switch (mode)
				{
					case "item"  :
					Debug.Log(completedAch.Count);
						showitems[i]=(GameObject)completedAch[i];
						break;
					case "endless" :
						showendless[i]=(GameObject)completedAch[i];
						break;
					case "round" :
						showround[i]=(GameObject)completedAch[i];
						break;
				}
			}
			else if(i<completedAch.Count+uncompletedAch.Count)
			{
				switch (mode)
				{
					case "item"  :
						showitems[i]=(GameObject)uncompletedAch[i-completedAch.Count];
						break;
					case "endless" :
						showendless[i]=(GameObject)uncompletedAch[i-completedAch.Count];
						break;
					case "round" :
						showround[i]=(GameObject)uncompletedAch[i-completedAch.Count];
						break;
				}
			}
			else if(i<completedAch.Count+uncompletedAch.Count+overAch.Count)
			{
				switch (mode)
				{
					case "item"  :
						showitems[i]=(GameObject)overAch[i-(completedAch.Count+uncompletedAch.Count)];
						break;
					case "endless" :
						showendless[i]=(GameObject)overAch[i-(completedAch.Count+uncompletedAch.Count)];
						break;
					case "round" :
						showround[i]=(GameObject)overAch[i-(completedAch.Count+uncompletedAch.Count)];
						break;
				}
			}
			// The lists are cleared after the last slot, so the next AchievementInit starts with
			// empty lists.
			if(i==5)
			{
				completedAch.Clear();
				uncompletedAch.Clear();
				overAch.Clear();
			}
		}
	}
	/// <summary>
	/// A card finished by a claim joins the finished group: the cards are sorted again, the badges
	/// recomputed, and the group's cards slide to their rows.
	/// </summary>
	void TurnToDown(string mode,int ID)
	{
		AchievementInit();
		// Any mode other than "item" moves the endless cards. All of them slide together over 0.4
		// s with no stagger, so the finished card drops to its new row alongside the others.
		GameObject[] show = mode=="item" ? showitems : showendless;
		for(int i=0;i<show.Length;i++)
			iTween.MoveTo(show[i], iTween.Hash("islocal", true,"position", endPos[i], "time", 0.4f));
	}

	/// <summary>
	/// Index to key name, the reverse of GetItemAch(string). The name is also the PlayerPrefs key
	/// of the progress counter. Returns null outside 0 to 5.
	/// </summary>
	string GetItemAch(int ID)//获取对应成就ID
	{
		switch (ID)
		{
			case 0  :
				return "diamonds_buy";
			case 1 :
				return "shield_used";
			case 2 :
				return "sprint_used";
			case 3 :
				return "resurrection";
			case 4:
				return "level";
			case 5:
				return "diamonds_used";
			default:			
				return null;
		}
	}
	/// <summary>
	/// Endless counterpart of GetItemAch(int); returns null outside 0 to 5.
	/// </summary>
	string GetEndlessAch(int ID)//获取对应成就ID
	{
		switch (ID)
		{
			case 0  :
				return "newplayer";
			case 1 :
				return "game_board";
			case 2 :
				return "score";
			case 3 :
				return "disorder_miss";
			case 4:
				return "skills_used";
			case 5:
				return "distance";
			default:			
				return null;
		}
	}
	/// <summary>
	/// Returns -1 for an unknown tag. Passed on, -1 reads tier key item_-1, and GetItemAchTarget's
	/// default returns 1000000000.
	/// </summary>
	int GetItemAch(string tag)//获取对应成就的INT类数值
	{
		switch (tag)
		{
			case "diamonds_buy" :
				return 0;
			case "shield_used":
				return 1;
			case "sprint_used" :
				return 2;
			case "resurrection":
				return 3;
			case "level" :
				return 4;
			case "diamonds_used" :
				return 5;
			default :
				return -1;
		}
	}
	int GetEndlessAch(string tag)//获取对应成就的INT类数值
	{
		switch (tag)
		{
			case "newplayer" :
				return 0;
			case "game_board" :
				return 1;
			case "score" :
				return 2;
			case "disorder_miss" :
				return 3;
			case "skills_used":
				return 4;
			case "distance" :
				return 5;
			default :			
				return -1;
		}
	}
	/// <summary>
	/// Target for the current tier, read from item_ID with 1 when the key is unset. Tiers 1 to 5
	/// have targets. Tier 6, which NextAch stores after the last claim, and any other value give
	/// 1000000000, which NextAch and AchievementInit treat as past the last tier. For example, ID 5
	/// at tier 3 needs 300.
	/// </summary>
	int GetItemAchTarget(int ID)//获取成就目标数值
	{
		
		int now=PlayerPrefs.GetInt("item_"+ID,1);
		switch (ID)
			{
				case 0  :
					switch(now)
					{
						case 1 :
							return 20;
						case 2:
							return 40;
						case 3:
							return 200;
						case 4:
							return 500;
						case 5:
							return 1000;
						default:
							return 1000000000;
					}
				case 1 :
					switch(now)
					{
						case 1 :
							return 2;
						case 2:
							return 5;
						case 3:
							return 10;
						case 4:
							return 50;
						case 5:
							return 100;
						default:
							return 1000000000;
					}
				case 2 :
					switch(now)
					{
						case 1 :
							return 2;
						case 2:
							return 5;
						case 3:
							return 10;
						case 4:
							return 50;
						case 5:
							return 100;
						default:
						return 1000000000;
					}
				case 3 :
					switch(now)
					{						
						case 1 :
							return 2;
						case 2:
							return 5;
						case 3:
							return 10;
						case 4:
							return 30;
						case 5:
							return 100;
						default:
							return 1000000000;
					}
				case 4:
					switch(now)
					{
						case 1 :
							return 5;
						case 2:
							return 10;
						case 3:
							return 15;
						case 4:
							return 20;
						case 5:
							return 30;
						default:
							return 1000000000;
					}
				case 5:
					switch(now)
					{
						case 1 :
							return 30;
						case 2:
							return 100;
						case 3:
							return 300;
						case 4:
							return 800;
						case 5:
							return 2000;
						default:
							return 1000000000;
					}
				default:
					return 1000000000;
			}
	}
	/// <summary>
	/// Endless targets, where ID 0 has a single tier with target 1, so its tier 2 is already past
	/// the end. For example, ID 5 at tier 4 needs 200000.
	/// </summary>
	int GetEndlessAchTarget(int ID)//获取成就目标数值
	{
		
		int now=PlayerPrefs.GetInt("endless_"+ID,1);
		switch (ID)
			{
				case 0  :
					switch(now)
					{
						case 1 :
							return 1;
						default:
							return 1000000000;
					}
				case 1 :
					switch(now)
					{
						case 1 :
							return 10;
						case 2:
							return 20;
						case 3:
							return 50;
						case 4:
							return 100;
						case 5:
							return 300;
						default:
							return 1000000000;
					}
				case 2 :
					switch(now)
					{
						case 1 :
							return 5000;
						case 2:
							return 8000;
						case 3:
							return 10000;
						case 4:
							return 15000;
						case 5:
							return 20000;
						default:
							return 1000000000;
					}
				case 3 :
					switch(now)
					{
						
						case 1 :
							return 100;
						case 2:
							return 200;
						case 3:
							return 500;
						case 4:
							return 1000;
						case 5:
							return 3000;
						default:
							return 1000000000;
					}
				case 4:
					switch(now)
					{
						case 1 :
							return 50;
						case 2:
							return 100;
						case 3:
							return 300;
						case 4:
							return 500;
						case 5:
							return 2000;
						default:
							return 1000000000;
					}
				case 5:
					switch(now)
					{
						case 1 :
							return 5000;
						case 2:
							return 10000;
						case 3:
							return 100000;
						case 4:
							return 200000;
						case 5:
							return 1000000;
						default:
							return 1000000000;
					}
				default:
					return 1000000000;
			}
	}
	/// <summary>
	/// First display slot whose card has this tag, or -1 if there is none.
	/// </summary>
	int GetShowItemArray (string tag)
	{
		for(int i=0;i < 6;i++)
		{
			if(showitems[i].gameObject.tag==tag)
			{ 
				return i;
			}
		}
		return -1;
	}
    int GetShowEndlessArray (string tag)
	{
		for(int i=0;i < 6;i++)
		{
			if(showendless[i].gameObject.tag==tag)
			{
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Reward label for the current tier. Its leading number equals the diamonds GetItemRecord
	/// credits for that tier, and tier 5 appends the title name. Past the last tier the label is
	/// empty.
	/// </summary>
	string GetItemReward (int ID)
	{
		int now= PlayerPrefs.GetInt("item_"+ID,1);
		switch (ID)
			{
				case 0  :
					switch(now)
					{
						case 1 :
							return "10";
						case 2:
							return "20";
						case 3:
							return "30";
						case 4:
							return "50";
						case 5:
							return "100 有钱任性";
						default:
							return string.Empty;
					}
				case 1 :
					switch(now)
					{
						case 1 :
							return "5";
						case 2:
							return "10";
						case 3:
							return "15";
						case 4:
							return "30";
						case 5:
							return "100 皮糙肉厚";
						default:
							return string.Empty;
					}
				case 2 :
					switch(now)
					{
						case 1 :
							return "5";
						case 2:
							return "10";
						case 3:
							return "15";
						case 4:
							return "30";
						case 5:
							return "100 暴走的火鸡";
						default:
							return string.Empty;
					}
				case 3 :
					switch(now)
					{						
						case 1 :
							return "5";
						case 2:
							return "10";
						case 3:
							return "15";
						case 4:
							return "30";
						case 5:
							return "100 妙手回春";
						default:
							return string.Empty;
					}
				case 4:
					switch(now)
					{
						case 1 :
							return "5";
						case 2:
							return "5";
						case 3:
							return "10";
						case 4:
							return "10";
						case 5:
							return "20  臻至巅峰";
						default:
							return string.Empty;
					}
				case 5:
					switch(now)
					{
						case 1 :
							return "10";
						case 2:
							return "20";
						case 3:
							return "30";
						case 4:
							return "50";
						case 5:
							return "100 我是土豪";
						default:
							return string.Empty;
					}
				default:
					return string.Empty;
			}
	}

	/// <summary>
	/// Endless reward labels. ID 0 has a label only for tier 1, with 20 diamonds and its title.
	/// </summary>
	string GetEndlessReward(int ID)
	{
		int now=PlayerPrefs.GetInt("endless_"+ID,1);
		switch (ID)
			{
				case 0  :
					switch(now)
					{
						case 1 :
							return "20    菜鸟";
						default:
							return string.Empty;
					}
				case 1 :
					switch(now)
					{
						case 1 :
							return "5";
						case 2:
							return "5";
						case 3:
							return "10";
						case 4:
							return "10";
						case 5:
							return "20   铁粉";
						default:
							return string.Empty;
					}
				case 2 :
					switch(now)
					{
						case 1 :
							return "5";
						case 2:
							return "5";
						case 3:
							return "10";
						case 4:
							return "10";
						case 5:
							return "20   大师";
						default:
							return string.Empty;
					}
				case 3 :
					switch(now)
					{						
						case 1 :
							return "5";
						case 2:
							return "5";
						case 3:
							return "10";
						case 4:
							return "10";
						case 5:
							return "20  闪避大师";
						default:
							return string.Empty;
					}
				case 4:
					switch(now)
					{
						case 1 :
							return "5";
						case 2:
							return "5";
						case 3:
							return "10";
						case 4:
							return "10";
						case 5:
							return "20   法师";
						default:
							return string.Empty;
					}
				case 5:
					switch(now)
					{
						case 1 :
							return "5";
						case 2:
							return "5";
						case 3:
							return "10";
						case 4:
							return "10";
						case 5:
							return "20  长跑小王子";
						default:
							return string.Empty;
					}
				default:
					return string.Empty;
			}
	}

	/// <summary>
	/// item maps to 0-5, endless to 6-11 and anything else to 12-17. For example, endless ID 3
	/// gives 9, the same index GetOverArray(string) gives for disorder_miss.
	/// </summary>
	int GetOverArray(string mode,int ID)
	{	
		if(mode=="item")
		return ID;
		else if(mode=="endless")
		return ID+6;
		else return ID+12;
	}
	/// <summary>
	/// Tag version, matching GetOverArray(mode, ID) for the twelve known tags; -1 for any other
	/// tag.
	/// </summary>
	int GetOverArray(string tag)
	{	
		switch(tag)
		{
			case "diamonds_buy":
				return 0;
			case "shield_used":
				return 1;
			case "sprint_used":
				return 2;
			case "resurrection":
				return 3;
			case "level":
				return 4;
			case "diamonds_used":
				return 5;
			
			case "newplayer":
				return 6;
			case "game_board":
				return 7;
			case "score":
				return 8;
			case "disorder_miss":
				return 9;
			case "skills_used":
				return 10;
			case "distance":
				return 11;
			default :
			return -1;
		}
	}
	//点击领取
	void GetItem0_NextAch()//item0
	{
		
		Debug.Log(PlayerPrefs.GetInt(GetItemAch(0)));
		// Claim handler for item card 0 and the pattern for the other eleven. Progress must reach
		// the tier target, and the card must not be flagged -1 in allover.
		if(PlayerPrefs.GetInt(GetItemAch(0)) >= GetItemAchTarget(0))
        {
			if(allover[GetOverArray(items[0].tag)] !=-1)
			{
				// Rewards are credited before NextAch raises the tier, so GetItemRecord reads the
				// tier that was just reached.
				GetItemRecord("item",0);
		        // NextAch reads mode and ID from achVals after the 0.5 s delay, so the claim has
		        // to be stored here before Invoke.
		        achVals.Add("mode","item");
		        achVals.Add("ID",0);
		        Debug.Log("GetItem0_NextAch");
		        // NextAch runs at 0.5 s, halfway through the one-second spin AchRotate starts, so
		        // the card's texts change mid-spin.
		        Invoke("NextAch",0.5f);
		        // The glow animation AchievementInit started is stopped and hidden at once.
		        items[0].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        items[0].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
		        AchRotate(items[0],"item",0);
			}
		}
	}
	public void GetItem1_NextAch()//item1
	{
		if(PlayerPrefs.GetInt(GetItemAch(1)) >= GetItemAchTarget(1))
        {
			if(allover[GetOverArray(items[1].tag)] !=-1)
			{
				Debug.Log ("GetRecord!!");
				GetItemRecord("item",1);
		        // Only one claim can be pending at a time: Hashtable.Add throws if mode or ID is
		        // already stored, and only NextAch clears them.
		        achVals.Add("mode","item");
		        achVals.Add("ID",1);
		        Debug.Log("GetItem1_NextAch");
		        Invoke("NextAch",0.5f);
		        items[1].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        items[1].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
				AchRotate(items[1],"item",1);
			}
		}
	}
	public void GetItem2_NextAch()//items2
	{
		if(PlayerPrefs.GetInt(GetItemAch(2)) >= GetItemAchTarget(2))
        {
			if(allover[GetOverArray(items[2].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				GetItemRecord("item",2);
		        achVals.Add("mode","item");
		        achVals.Add("ID",2);
		        Debug.Log("GetItem2_NextAch");
		        Invoke("NextAch",0.5f);
		        items[2].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        items[2].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
				AchRotate(items[2],"item",2);
			}
		}
	}
	public void GetItem3_NextAch()//items3
	{
		if(PlayerPrefs.GetInt(GetItemAch(3)) >= GetItemAchTarget(3))
        {
			if(allover[GetOverArray(items[3].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				GetItemRecord("item",3);
		        achVals.Add("mode","item");
		        achVals.Add("ID",3);
		        Debug.Log("GetItem3_NextAch");
		        Invoke("NextAch",0.5f);
		        items[3].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        items[3].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
				AchRotate(items[3],"item",3);
			}
		}
	}
	public void GetItem4_NextAch()//item4
	{
		if(PlayerPrefs.GetInt(GetItemAch(4)) >= GetItemAchTarget(4))
        {
			if(allover[GetOverArray(items[4].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				GetItemRecord("item",4);
		        achVals.Add("mode","item");
		        achVals.Add("ID",4);
		        Debug.Log("GetItem4_NextAch");
		        Invoke("NextAch",0.5f);
		        items[4].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        items[4].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
				AchRotate(items[4],"item",4);
			}
		}
	}
	void GetItem5_NextAch()//item5
	{
		if(PlayerPrefs.GetInt(GetItemAch(5)) >= GetItemAchTarget(5))
        {
			if(allover[GetOverArray(items[5].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				GetItemRecord("item",5);
		        achVals.Add("mode","item");
		        achVals.Add("ID",5);
		        Debug.Log("GetItem5_NextAch");
		        Invoke("NextAch",0.5f);
		        items[5].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        items[5].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
		        AchRotate(items[5],"item",5);
			}
		}
	}
	public void GetEndless0_NextAch()//endless0
	{
		if(PlayerPrefs.GetInt(GetEndlessAch(0)) >= GetEndlessAchTarget(0))
        {
			if(allover[GetOverArray(endless[0].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				// Endless claims also go through GetItemRecord, which picks its reward table from
				// mode.
				GetItemRecord("endless",0);
		        achVals.Add("mode","endless");
		        achVals.Add("ID",0);
		        Invoke("NextAch",0.5f);
		        endless[0].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        endless[0].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
		        AchRotate(endless[0],"endless",0);
			}
		}
	}
	public void GetEndless1_NextAch()//endless1
	{
		if(PlayerPrefs.GetInt(GetEndlessAch(1)) >= GetEndlessAchTarget(1))
        {
			if(allover[GetOverArray(endless[1].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				GetItemRecord("endless",1);
		        achVals.Add("mode","endless");
		        achVals.Add("ID",1);
		        Debug.Log("GetEndless1_NextAch");
		        Invoke("NextAch",0.5f);
		        endless[1].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        endless[1].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
		        AchRotate(endless[1],"endless",1);
			}
		}
	}
	public void GetEndless2_NextAch()//endless2
	{
		if(PlayerPrefs.GetInt(GetEndlessAch(2)) >= GetEndlessAchTarget(2))
        {
			if(allover[GetOverArray(endless[2].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				GetItemRecord("endless",2);
		        achVals.Add("mode","endless");
		        achVals.Add("ID",2);
		        Debug.Log("GetEndless2_NextAch");
		        Invoke("NextAch",0.5f);
		        endless[2].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        endless[2].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
		        AchRotate(endless[2],"endless",2);
			}
		}
	}
	public void GetEndless3_NextAch()//endless3
	{
		if(PlayerPrefs.GetInt(GetEndlessAch(3)) >= GetEndlessAchTarget(3))
        {
			if(allover[GetOverArray(endless[3].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				GetItemRecord("endless",3);
		        achVals.Add("mode","endless");
		        achVals.Add("ID",3);
		        Debug.Log("GetEndless3_NextAch");
		        Invoke("NextAch",0.5f);
		        endless[3].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        endless[3].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
		        AchRotate(endless[3],"endless",3);
			}
		}
	}
	void GetEndless4_NextAch()//endless4
	{
		if(PlayerPrefs.GetInt(GetEndlessAch(4)) >= GetEndlessAchTarget(4))
        {
			if(allover[GetOverArray(endless[4].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				GetItemRecord("endless",4);
		        achVals.Add("mode","endless");
		        achVals.Add("ID",4);
		        Debug.Log("GetEndless4_NextAch");
		        Invoke("NextAch",0.5f);
		        endless[4].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        endless[4].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
		        AchRotate(endless[4],"endless",4);
			}
		}
	}
	void GetEndless5_NextAch()//endless5
	{
		if(PlayerPrefs.GetInt(GetEndlessAch(5)) >= GetEndlessAchTarget(5))
        {
			if(allover[GetOverArray(endless[5].tag)] !=-1)
			{
			    
				Debug.Log ("GetRecord!!");
				GetItemRecord("endless",5);
		        achVals.Add("mode","endless");
		        achVals.Add("ID",5);
		        Debug.Log("GetEndless5_NextAch");
		        Invoke("NextAch",0.5f);
                endless[5].GetComponentInChildren<tk2dSpriteAnimator>().Stop();
		        endless[5].GetComponentInChildren<tk2dSpriteAnimator>().renderer.enabled=false;
				AchRotate(endless[5],"endless",5);
			}
		}
	}
	/// <summary>
	/// Adds a 360° turn about X over one second. The onstart callback calls ColliderWake on this
	/// object, so Fade stays enabled through the spin.
	/// </summary>
	void AchRotate(GameObject currentAch,string mode,int ID)
	{
		iTween.RotateAdd(currentAch, iTween.Hash("amount", achRotate,"time", 1f,"easetype",iTween.EaseType.easeInOutBack,"onstart","ColliderWake","onstarttarget",gameObject));
	}
	void GetItemRecord(string mode,int ID)
	{
		// Tier defaults to 1 while the key is unset, as in the other readers.
		int now=PlayerPrefs.GetInt(mode+"_"+ID,1);
		// Diamonds to credit. It stays 0 for any tier outside 1 to 5, so nothing is added.
		int temp=0;
		int position=-1;
		// Starts from the saved unlocks, so earlier titles are kept.
		char[] str=PlayerPrefs.GetString("honourstring").PadRight(18,'\0').ToCharArray();
		// The final tier (5, or 1 for newplayer) names a title: its slot comes from itemTitleSlot or
		// endlessTitleSlot.
		if(now==5||(mode=="endless"&&ID==0&&now==1))
			position=(mode=="item"?itemTitleSlot[GetItemAch(ID)]:endlessTitleSlot[GetEndlessAch(ID)])-1;
		// For example, item ID 5 at tier 5 gives temp 100 and position
		// itemTitleSlot["diamonds_used"] - 1 = 0. Endless ID 0 at tier 1 gives temp 20 and
		// position 6.
		if(mode=="item")
		{
			switch (ID)
			{
				case 0:
					switch(now)
					{					
						case 1 :
							temp=10;
							break;
						case 2:
							temp=20;
							break;
						case 3:
							temp=30;
							break;
						case 4:
							temp=50;
							break;
						case 5:
							temp=100;
							break;
					}
					break;
				case 1:
					switch(now)
					{					
						case 1 :
							temp=5;
							break;
						case 2:
							temp=10;
							break;
						case 3:
							temp=15;
							break;
						case 4:
							temp=30;
							break;
						case 5:
							temp=100;
							break;
					}
					break;
				case 2:
					switch(now)
					{					
						case 1 :
							temp=5;
							break;
						case 2:
							temp=10;
							break;
						case 3:
							temp=15;
							break;
						case 4:
							temp=30;
							break;
						case 5:
							temp=100;
							break;
					}
					break;
				case 3:
					switch(now)
					{					
						case 1 :
							temp=5;
							break;
						case 2:
							temp=10;
							break;
						case 3:
							temp=15;
							break;
						case 4:
							temp=30;
							break;
						case 5:
							temp=100;
							break;
					}
					break;
				case 4:
					switch(now)
					{					
						case 1 :
							temp=5;
							break;
						case 2:
							temp=5;
							break;
						case 3:
							temp=10;
							break;
						case 4:
							temp=10;
							break;
						case 5:
							temp=20;
							break;
					}
					break;
				case 5:
					switch(now)
					{
						case 1 :
							temp=10;
							break;
						case 2:
							temp=20;
							break;
						case 3:
							temp=30;
							break;
						case 4:
							temp=50;
							break;
						case 5:
							temp=100;
							break;
					}
					break;	
			}
		}
		else if(mode=="endless")
		{
			switch (ID)
			{
				case 0:
					switch(now)
					{					
						case 1 :
							temp=20;
							break;
						case 2:
							temp=5;
							break;
						case 3:
							temp=10;
							break;
						case 4:
							temp=10;
							break;
						case 5:
							temp=20;
							break;
					}
					break;
				case 1:
					switch(now)
					{					
						case 1 :
							temp=5;
							break;
						case 2:
							temp=5;
							break;
						case 3:
							temp=10;
							break;
						case 4:
							temp=10;
							break;
						case 5:
							temp=20;
							break;
					}
					break;
				case 2:
					switch(now)
					{					
						case 1 :
							temp=5;
							break;
						case 2:
							temp=5;
							break;
						case 3:
							temp=10;
							break;
						case 4:
							temp=10;
							break;
						case 5:
							temp=20;
							break;
					}
					break;
				case 3:
					switch(now)
					{					
						case 1 :
							temp=5;
							break;
						case 2:
							temp=5;
							break;
						case 3:
							temp=10;
							break;
						case 4:
							temp=10;
							break;
						case 5:
							temp=20;
							break;
					}
					break;
				case 4:
					switch(now)
					{					
						case 1 :
							temp=5;
							break;
						case 2:
							temp=5;
							break;
						case 3:
							temp=10;
							break;
						case 4:
							temp=10;
							break;
						case 5:
							temp=20;
							break;
					}
					break;
				case 5:
					switch(now)
					{					
						case 1 :
							temp=5;
							break;
						case 2:
							temp=5;
							break;
						case 3:
							temp=10;
							break;
						case 4:
							temp=10;
							break;
						case 5:
							temp=20;
							break;
					}
					break;
			}
		}
		// A missing diamonds key counts as 0.
		PlayerPrefs.SetInt("diamonds",PlayerPrefs.GetInt("diamonds")+temp);
		Debug.Log(PlayerPrefs.GetInt("diamonds"));
		// A char with code 1 marks the unlocked title, as TitleCrol reads it.
		if(position!=-1)
		{
			str[position]=(char)1;
		}
		// Only the first 18 characters are written back, so a longer saved string is cut to 18.
		string temp_string=null;
		for(int i=0;i<18;i++)
		{
			temp_string+=str[i].ToString();
		}
		PlayerPrefs.SetString("honourstring",temp_string);
		Debug.Log(temp_string);
	}
	/// <summary>
	/// Runs 0.5 s after a claim. It advances that achievement's tier and either shows the next
	/// tier's texts or, past the last tier, finishes the card.
	/// </summary>
	void NextAch()
	{
		bool over=false;
		Debug.Log("NextAch!!!!!");
		string mode=(string)achVals["mode"];
		int ID=(int)achVals["ID"];
		// The tier is stored only up to 6. For example, tier 5 becomes 6, whose target is
		// 1000000000, so the card finishes below. For endless ID 0, tier 1 becomes 2 and finishes
		// at once.
		int now=PlayerPrefs.GetInt(mode+"_"+ID,1)+1;
		if(now<=6)
			PlayerPrefs.SetInt(mode+"_"+ID,now);
		if(mode=="item")
		{
			if(GetItemAchTarget(ID) != 1000000000)
			{
				// Writes the next tier's target and reward straight onto the claimed card.
				// AchievementInit, run at the end, rewrites them with its blanking rules.
				tk2dTextMesh[] temp= items[ID].GetComponentsInChildren<tk2dTextMesh>();
				Debug.Log(temp[1].tag);
				if(temp[0].tag=="Reward")
				{
					temp[1].text=GetItemAchTarget(GetItemAch(items[ID].tag)).ToString();
					temp[0].text=GetItemReward(GetItemAch(items[ID].tag));
				}
				else 
				{
					temp[1].text=GetItemReward(GetItemAch(items[ID].tag));
					temp[0].text=GetItemAchTarget(GetItemAch(items[ID].tag)).ToString();
					
				}
			}
			else 
			{
				foreach(tk2dSprite ts in items[ID].GetComponentsInChildren<tk2dSprite>())
				if(ts.tag=="Botten")
					ts.SetSprite("wan");
			
				// The flag is set before TurnToDown because TurnToDown's AchievementInit reads
				// allover to put this card in the finished group.
				allover[GetOverArray(mode,ID)]= -1;
				TurnToDown(mode,GetShowItemArray (items[ID].gameObject.tag));
				over=true;
			}
		}
		if(mode=="endless")
		{
			if(GetEndlessAchTarget(ID) != 1000000000)
			{
				tk2dTextMesh[] temp= endless[ID].GetComponentsInChildren<tk2dTextMesh>();
				Debug.Log(temp[1].tag);
				if(temp[0].tag=="Reward")
				{
					temp[1].text=GetEndlessAchTarget(GetEndlessAch(endless[ID].tag)).ToString();
					temp[0].text=GetEndlessReward(GetEndlessAch(endless[ID].tag));
				}
				else 
				{
					temp[1].text=GetEndlessReward(GetEndlessAch(endless[ID].tag));
					temp[0].text=GetEndlessAchTarget(GetEndlessAch(endless[ID].tag)).ToString();
				}
			}
			else
			{
				foreach(tk2dSprite ts in endless[ID].GetComponentsInChildren<tk2dSprite>())
				if(ts.tag=="Botten")
					ts.SetSprite("wan");
			
				allover[GetOverArray(mode,ID)]= -1 ;
				
				TurnToDown(mode,GetShowEndlessArray (endless[ID].gameObject.tag));
				over=true;
			}
		}
		// Saved on every claim so that Awake restores the finished cards next time.
		PlayerPrefsX.SetIntArray("OverArray",allover);
		achVals.Clear();
		// A finished card was already re-sorted by TurnToDown.
		if(!over)
			AchievementInit();
	}
}
