using UnityEngine;

[System.Serializable]
public class bord : MonoBehaviour {

	public int type;
	private Camera cam;
	/// <summary>
	/// Type 1 pins to bottom-left, 2 to bottom-right, 8 units before the camera; others stay put.
	/// </summary>
	public void Start () {
		cam = GameObject.FindGameObjectWithTag("MainCamera").camera;
		if(type==1)
		{
		transform.position = cam.ScreenToWorldPoint(new Vector3(0,0,8));
		}else 
		if(type==2)
		{
		transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width,0,8));
		}
	}
	
	public void Main () {
		
	}
}
