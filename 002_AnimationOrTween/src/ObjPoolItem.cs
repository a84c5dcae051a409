/*
 * Holds one pool entry: a name and url, a default position, scale and Euler rotation, and the list
 * of GameObjects it keeps.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjPoolItem
{
	public string name;
	public string url;
	public Vector3 position = Vector3.zero;
	public Vector3 scale = Vector3.one;
	public Vector3 eular = Vector3.zero;
	public List<GameObject> objs = new List<GameObject>();
}
