/*
 * On Awake, compares the screen ratio with a 960 by 640 reference and, for narrower screens,
 * raises the camera's orthographic size.
 */
using UnityEngine;

[RequireComponent(typeof(UICamera))]
public class UICameraAdjustor : MonoBehaviour {

	private float device_width = 0f;
	private float device_height = 0f;

	public static float standard_width = 960f;
	public static float standard_height = 640f;

	void Awake() {
		
		device_width = Screen.width;
		device_height = Screen.height;
		SetCameraSize();
	}

	public void SetCameraSize() {

		float orthographicSize = 0;
        float standard_ratio = standard_width / standard_height;
		float device_ratio = device_width / device_height;


		// A 1024x768 screen gives 1.333 against 1.5, so the size becomes 1.125; wider screens keep
		// the existing size.
		if(device_ratio < standard_ratio){
			orthographicSize = standard_ratio / device_ratio;
			camera.orthographicSize = orthographicSize;

		}
		
	}

}
