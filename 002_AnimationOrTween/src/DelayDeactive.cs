using UnityEngine;

/// <summary>
/// Hides the object once after delay seconds, then removes itself so reactivation won't repeat it.
/// </summary>
public class DelayDeactive : MonoBehaviour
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
		gameObject.SetActive(false);
		Destroy(this);
	}
}
