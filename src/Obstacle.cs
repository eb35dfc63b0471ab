/*
 * A pooled obstacle or item kind, and the component that carries one. Each enable subscribes to
 * GameEventCrol.GameOver and each disable unsubscribes, so both game over and touching the object
 * named Cleaner pass it to Recycle. ChandeDueToSettedType records a kind and, for the first two
 * kinds, starts their sprite animation.
 */
using UnityEngine;
public enum ObsType
{
	夹子,
	火,
	钩子,
	钩子动,
	刀,
	电网,
	大木桩,
	小木桩,
	滚轮上,
	滚轮下,
	血滴,
	躲避x2,
	护盾,
	血包,
	分数x2,
    胶布,
}
public class Obstacle : MonoBehaviour 
{
	public ObsType obsType;                     //障碍、道具类型
	private tk2dSprite selfSprite;
	private tk2dSpriteAnimator selfAnimator;
	private bool isPlayOnce;
	private float offsetYtoReferenceObj;
	void Awake()
	{

	}

	void OnEnable()
	{
		// Paired with OnDisable, this keeps one subscription per active use, so a reused object is
		// not called twice.
		GameEventCrol.GameOver += GameOver;
	}

	void OnDisable()
	{	 
		GameEventCrol.GameOver -= GameOver;
	}
	
	void CleanScene()
	{
		
	}

	void GameOver()
	{
		this.Recycle();
	}

	void Start () 
	{
		selfAnimator = GetComponent<tk2dSpriteAnimator>();
		selfSprite = GetComponent<tk2dSprite>();
		isPlayOnce = true;
	}
	
	void FixedUpdate()
	{

	}
	
	private void Action()
	{
		
	}
	/// <summary>
	/// 改变障碍、道具的类型
	/// </summary>
	/// <param name="type">Type.</param>
	public void ChandeDueToSettedType (ObsType type)
	{
		// The first two kinds fetch their components here rather than rely on the fields set in
		// Start, which runs only before the object's first frame; every other kind only sets
		// obsType.
		switch (type)
		{
		case ObsType.夹子:
			obsType = ObsType.夹子;
			selfAnimator = GetComponent<tk2dSpriteAnimator>();
			selfAnimator.enabled = true;
			selfAnimator.Play("clip");
			break;
		case ObsType.火:
			obsType = ObsType.火;
			selfSprite = GetComponent<tk2dSprite>();
			selfSprite.SortingOrder = 1;
			selfAnimator = GetComponent<tk2dSpriteAnimator>();
			selfAnimator.enabled = true;
			selfAnimator.Play("fire");
			break;
		case ObsType.血滴:
			obsType = ObsType.血滴;
			break;
		case ObsType.钩子:
			obsType = ObsType.钩子;
			break;
		case ObsType.大木桩:
			obsType = ObsType.大木桩;
			break;
		case ObsType.小木桩:
			obsType = ObsType.小木桩;
			break;
		case ObsType.滚轮下:
			obsType = ObsType.滚轮下;
			break;
		case ObsType.钩子动:
			obsType = ObsType.钩子动;
			break;
		case ObsType.滚轮上:
			obsType = ObsType.滚轮上;
			break;
		case ObsType.刀:
			obsType = ObsType.刀;
			break;
		case ObsType.电网:
			obsType = ObsType.电网;
			break;
		case ObsType.躲避x2:
			obsType = ObsType.躲避x2;
			break;
		case ObsType.护盾:
			obsType = ObsType.护盾;
			break;
		case ObsType.血包:
			obsType = ObsType.血包;
			break;
		case ObsType.分数x2:
			obsType = ObsType.分数x2;
			break;
		case ObsType.胶布:
			obsType = ObsType.胶布;
			break;
		// Values outside ObsType land here and leave obsType unchanged.
		default:         
			Debug.Log("error!");
			break;
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Matched by name, so only a collider named exactly Cleaner returns the object.
		if(col.name =="Cleaner")
		{
			this.Recycle();
		}
	}
}
