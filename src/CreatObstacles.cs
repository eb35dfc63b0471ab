/*
 * Places obstacle segments in the level by pulling pooled prefab copies under the obstacles
 * container. Start gets the ground, baffle, player and container transforms from MainSceneManager
 * and creates one pool per prefab, and the pools must exist before any Get call. CreatPart uses
 * the rightmost existing obstacle to decide whether the next segment may be placed yet. It then
 * hands a copy of the segment to the CreatObj coroutine. CreatObj spawns one obstacle per frame
 * and positions each one from the ground or the baffle, depending on its sceneName.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CreatObstacles : MonoBehaviour {
	// obstruction prefab
	public Transform blood;
	public Transform clip;
	public Transform fire;
	public Transform woundPaste;
	
    public Transform hook;
    public Transform hookMove;
    public Transform knife;
    public Transform missAdd;
    
    public Transform physical_blood;
    public Transform scoreAdd;
    public Transform stakelarge;
    public Transform stakesmall;
    public Transform wheelDown;
    public Transform wheelUp;

	public Transform powergrid;
	public float Off_Set;//设定奇数间隔_偏移量【其他决定权】
	public float Off_SetMax;//忽略，后续计算需用
	public float first_Offset; //创建第一个障碍物的偏移量控制
	

	float screenHeight;
	float groundHeight;

	Transform preObj;
	Transform ground;
	Transform baffle;
	Transform player;
	Transform obstacles;

	// Use this for initialization
	void Start () {
		// All four transforms are read from MainSceneManager, so that component must sit on this
		// same GameObject with these fields assigned.
		ground = GetComponent<MainSceneManager>().ground2;
		baffle = GetComponent<MainSceneManager>().baffle;
		player = GetComponent<MainSceneManager>().player;
		obstacles = GetComponent<MainSceneManager>().obstacles;
		// CreatObj can only Get from prefabs pooled here, so adding an obstacle type takes a
		// field, a pool call and a switch case.
		ObjectPoolExtensions.CreatePool<Transform> (blood);
		ObjectPoolExtensions.CreatePool<Transform> (clip);
		ObjectPoolExtensions.CreatePool<Transform> (fire);
		ObjectPoolExtensions.CreatePool<Transform> (woundPaste);
		ObjectPoolExtensions.CreatePool<Transform> (hook);
		ObjectPoolExtensions.CreatePool<Transform> (hookMove);
		ObjectPoolExtensions.CreatePool<Transform> (knife);
		ObjectPoolExtensions.CreatePool<Transform> (missAdd);
		ObjectPoolExtensions.CreatePool<Transform> (physical_blood);
		ObjectPoolExtensions.CreatePool<Transform> (scoreAdd);
		ObjectPoolExtensions.CreatePool<Transform> (stakelarge);
		ObjectPoolExtensions.CreatePool<Transform> (stakesmall);
		ObjectPoolExtensions.CreatePool<Transform> (wheelDown);
		ObjectPoolExtensions.CreatePool<Transform> (wheelUp);
		ObjectPoolExtensions.CreatePool<Transform> (powergrid);
	}
	
	// Update is called once per frame
	void Update () {

	}
	public void CreatPart(List<Obstruction> list)
	{
        float nowposX = 0f;
		bool isFirst = false;
		// The search starts at 0, so only children with positive x can be picked; if none
		// qualifies, nowposX stays 0 while isFirst stays false.
		if (obstacles.childCount != 0) {//按已创建的计算出位置阈值，判断是否创建
			float maxDisxObstacleX = 0;
			Transform nearestObstacle = null;
			foreach(Transform trans in obstacles) {
				float singlePosX = 0;
				singlePosX = trans.position.x;
				if (singlePosX > maxDisxObstacleX)
				{
					maxDisxObstacleX = singlePosX;
					nearestObstacle = trans;
				}
			}
			if (nearestObstacle != null){
				// For example, a rightmost obstacle at x 10 and a player at x 3 give nowposX 7, so
				// the segment's first entry needs a selfPosition.x above 11.
				nowposX = nearestObstacle.position.x - player.position.x;//最后创建的障碍物距离主角的位置
			}
		}
		else {
			// With an empty container the distance check is bypassed and the segment is placed at
			// once.
			isFirst = true;
		}
        // An empty list is ignored, and only the first entry is compared, so the whole segment is
        // placed or held back together.
        if (list.Count != 0)
        {
			if(list[0].selfPosition.x > nowposX + 4 || isFirst){//每次创建的x位置需大于主角位置4，防止在主角附近创建障碍物
				// The coroutine places a copy, and the placed segment leaves list, so that
				// MainSceneManager loads the next one.
				StartCoroutine("CreatObj",new List<Obstruction>(list));
				list.Clear();
			}
        }
    }
    /// <summary>
    /// One entry is spawned per frame with a yield after each, so a long segment spreads over as
    /// many frames; len is read once from the copied list, which the Clear in CreatPart does not
    /// touch.
    /// </summary>
    IEnumerator CreatObj(List<Obstruction> list)
	{
		for(int i = 0, len = list.Count; i < len; i++) {
			Obstruction one = list[i];
			//创建
			Transform trans;
			// A name matching no case falls through to the blood prefab instead of failing.
			switch(one.name) {
			case "blood":
				trans = ObjectPoolExtensions.Get<Transform>(blood, obstacles);
				break;
			case "clip":
				trans = ObjectPoolExtensions.Get<Transform>(clip, obstacles);
				break;
			case "fire":
				trans = ObjectPoolExtensions.Get<Transform>(fire, obstacles);
				break;
			case "woundPaste":
				trans = ObjectPoolExtensions.Get<Transform>(woundPaste, obstacles);
				break;
			case "hook":
				trans = ObjectPoolExtensions.Get<Transform>(hook, obstacles);
				break;
			case "hookMove":
				trans = ObjectPoolExtensions.Get<Transform>(hookMove, obstacles);
				break;
			case "knife":
				trans = ObjectPoolExtensions.Get<Transform>(knife, obstacles);
				break;
			case "missAdd":
				trans = ObjectPoolExtensions.Get<Transform>(missAdd, obstacles);
				break;
			case "physical_blood":
				trans = ObjectPoolExtensions.Get<Transform>(physical_blood, obstacles);
				break;
			case "scoreAdd":
				trans = ObjectPoolExtensions.Get<Transform>(scoreAdd, obstacles);
				break;
			case "stakelarge":
				trans = ObjectPoolExtensions.Get<Transform>(stakelarge, obstacles);
				break;
			case "stakesmall":
				trans = ObjectPoolExtensions.Get<Transform>(stakesmall, obstacles);
				break;
			case "wheelDown":
				trans = ObjectPoolExtensions.Get<Transform>(wheelDown, obstacles);
				break;
			case "wheelUp":
				trans = ObjectPoolExtensions.Get<Transform>(wheelUp, obstacles);
				break;
			case "powergrid":
				trans = ObjectPoolExtensions.Get<Transform>(powergrid, obstacles);
				break;
			default:
				trans = ObjectPoolExtensions.Get<Transform>(blood, obstacles);
				break;
			}
			
			//计算位置
			float posX = one.selfPosition.x;//水平
			float posY = one.selfPosition.y;//垂直
			// In MainScene, x is used as given and y is a scaled offset above the ground;
			// elsewhere y is used as given and x is a scaled offset from the baffle. For example,
			// ground y -2, selfPosition.y 1.5 and worldScale 2 give y 1.
			if(one.sceneName == "MainScene") {
				posX = one.selfPosition.x;
				posY = ground.position.y + one.selfPosition.y*scale.worldScale;
			}
			else {
				posY = one.selfPosition.y;
				posX = baffle.position.x + one.selfPosition.x*scale.worldScale;
			}
			
			Vector3 Pos = new Vector3(posX,posY,0);
			
			//赋值
			trans.position = Pos;
			// Rotation is reset so a reused instance starts unrotated.
			trans.localRotation = Quaternion.identity;
			
			// preObj ends up holding the last obstacle placed.
			preObj = trans;
			
			
			yield return null;
		}
		
		yield break;
	}
}
