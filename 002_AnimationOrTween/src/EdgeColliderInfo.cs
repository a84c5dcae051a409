using UnityEngine;

/// <summary>
/// Tags an edge collider segment with its index and kind for level data.
/// </summary>
public class EdgeColliderInfo : MonoBehaviour {
	public int line_no;//线段序号
	public int line_type;//线段类型0，1，2，3分别代表：地面、爬行、边界、裂缝

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
