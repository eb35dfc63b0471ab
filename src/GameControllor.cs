/*
 * Two on/off state enums, and a scene component that publishes itself through a static field and
 * holds two tk2d sprite collections; its lifecycle methods are empty.
 */
using UnityEngine;
using tk2dRuntime;

public enum AudioState {turnOff, turnOn}
public enum ReviewState {Off,On}

public class GameControllor : MonoBehaviour 
{
	public static GameControllor instance;
	//障碍预设池
	public tk2dSpriteCollectionData obstaclesCollection;
	//背景，玩家预设池
	public tk2dSpriteCollectionData otherCollection;
	void Awake()
	{
		// An instance that awakes later replaces this reference.
		instance = this;
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{	
	}

	void GameStart()
	{
	}
	
	void GameOver()
	{
		
	}

	void GameResume()
	{
		
	}

	void GamePause()
	{
		
	}
	
	void Start () 
	{
		
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
