using UnityEngine;

/// <summary>
/// Returns the object to the pool after delay instead of destroying it; only this component is
/// destroyed.
/// </summary>
public class DelayDestroy : MonoBehaviour
{
	public float delay = 1f;
	
	// Use this for initialization
	void Start () {
		Invoke("finish", delay);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void finish(){
        ObjPool.add(gameObject);
		Destroy(this);
	}
}
