using UnityEngine;

/// <summary>
/// Tags an instance with the prefab name and path it was created from.
/// </summary>
public class ObjPoolItemAllocate : MonoBehaviour
{
	public string prefab_name;
	public string prefab_url;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
