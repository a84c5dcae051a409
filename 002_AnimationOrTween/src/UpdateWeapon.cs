using UnityEngine;

public class UpdateWeapon : MonoBehaviour {
	public bool inited = false;
	public Vector3 size = Vector3.one;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The first frame records the current scale and the second writes it back, so any scale
		// change made in between is undone; the script then disables itself.
		if(!inited){
			size = this.transform.localScale;
			inited = true;
		}
		else{
			this.transform.localScale = size;
			this.enabled = false;
		}
	}
}
