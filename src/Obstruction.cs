/*
 * Plain data: a name, position, obstacle kind and scene name.
 */
using UnityEngine;

public class Obstruction
{
	public string name;
	public Vector3 selfPosition;
	public ObsType ot;
	public string sceneName;
}
