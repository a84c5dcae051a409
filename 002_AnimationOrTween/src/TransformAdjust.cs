/*
 * Runs once at start to match the screen's aspect ratio. On screens narrower than the reference
 * ratio it enlarges the tagged camera's orthographic size; on wider ones it scales this object's
 * local x.
 */
using UnityEngine;

public class TransformAdjust : MonoBehaviour {

	public bool mBisFullScreen = false;	
	public int mIside = 2;
	// Use this for initialization
	void Start () {

		float pw = Screen.width;
		float ph = Screen.height;
		
		float pn = pw/ph;
		
		float pf = 1.5f;

		float ti = 1.0f;
		if (mBisFullScreen){
			pf = 1.6f;
		}
		
		if (pn > pf) {
			ti = pn/pf;
		} 

		GameObject pc = GameObject.FindGameObjectWithTag("Camera");
		Camera cc = pc.GetComponent<Camera>();	
		
		// On 1024x768 with pf 1.5, pf/pn is 1.125, which becomes the new size; ratios of pf or
		// wider leave the size alone.
		if (cc.orthographicSize != pf/pn&&pf/pn>1.0f){	
			cc.orthographicSize = pf/pn;	
		}	
		
		Vector3 vpos = gameObject.transform.localPosition;	
		vpos.x = vpos.x*ti;		
		gameObject.transform.localPosition = vpos;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
