/*
 * Reads a joystick every frame and forwards its state to RocketPad. The stick goes straight into
 * RocketPad's axis, with the second axis negated. L2 and R2 come from combinations of two analog
 * axes, and the other buttons are read as joystick buttons 0 to 7. Each last_*_down field holds
 * the previous frame's state, so RocketPad is written only on a press, with the current Time.time,
 * or on a release, with 0.
 */
using UnityEngine;

public class StandardJoyStickController : MonoBehaviour {

	/// <summary>
	/// Previous-frame button states, used to detect presses and releases; they start false.
	/// </summary>
	public bool last_a_down;
	public bool last_x_down;
	public bool last_y_down;
	public bool last_b_down;
	public bool last_l1_down;
	public bool last_r1_down;
	public bool last_select_down;
	public bool last_start_down;
	public bool last_l2_down;
	public bool last_r2_down;
	// Use this for initialization




	void Start () {
	}
	


	// Update is called once per frame
	void Update () {
		// Rebuilt every frame, so RocketPad always holds the latest stick position.
		Vector2 stickAxis = new Vector2 (Input.GetAxis("Axis 1"),-Input.GetAxis("Axis 2"));

		RocketPad.getInstance ().axis = stickAxis;

		bool l2_button = false;
		bool r2_button = false;

		// Axis 5 above 0.5 with axis 6 at exactly 1 means L2; axis 5 below -0.5 with axis 6 at
		// exactly 0 means R2; axis 5 at exactly 0 with axis 6 at 1 means both. Any other
		// combination leaves both released.
		if(Input.GetAxis("Axis 5") > 0.5f && Input.GetAxis("Axis 6") == 1.0f){
			/*l2 down*/
			l2_button = true;
		}else if(Input.GetAxis("Axis 5") < -0.5f && Input.GetAxis("Axis 6") == 0.0f){
			/*r2 down*/
			r2_button = true;
		}else if(Input.GetAxis("Axis 5") == 0.0f && Input.GetAxis("Axis 6") == 1.0f){
			/*l2 r2 all down*/
			l2_button = true;
			r2_button = true;
		}

		// Buttons 0 to 3 feed the atk, prop, skill and y keys below, and buttons 4 to 7 feed l1,
		// r1, select and start.
		bool a = Input.GetKey (KeyCode.JoystickButton0);
		bool b = Input.GetKey (KeyCode.JoystickButton1);
		bool x = Input.GetKey (KeyCode.JoystickButton2);
		bool y = Input.GetKey (KeyCode.JoystickButton3);
		bool l1 = Input.GetKey (KeyCode.JoystickButton4);
		bool r1 = Input.GetKey (KeyCode.JoystickButton5);
		bool select = Input.GetKey (KeyCode.JoystickButton6);
		bool start = Input.GetKey (KeyCode.JoystickButton7);

		// Only changes are written: a held button keeps its press time in RocketPad, and a button
		// that stays up is not written again.
		if (!last_a_down && a) {
						// Key Down
						RocketPad.getInstance ().updateKeyTime ("atk", Time.time);
						last_a_down = a;
				} else if (last_a_down && !a) {
						// Key Up
						RocketPad.getInstance ().updateKeyTime ("atk", 0.0f);
						last_a_down = a;
				}

		if (!last_x_down && x) {
						// Key Down
						RocketPad.getInstance ().updateKeyTime ("skill", Time.time);
						last_x_down = x;
				} else if (last_x_down && !x) {
						// Key Up
						RocketPad.getInstance ().updateKeyTime ("skill", 0.0f);
						last_x_down = x;
				}

		if (!last_b_down && b) {
			// Key Down
			RocketPad.getInstance ().updateKeyTime ("prop", Time.time);
			last_b_down = b;
		} else if (last_b_down && !b) {
			// Key Up
			RocketPad.getInstance ().updateKeyTime ("prop", 0.0f);
			last_b_down = b;
		}

		if (!last_y_down && y) {
			// Key Down
			RocketPad.getInstance ().updateKeyTime ("y", Time.time);
			last_y_down = y;
		} else if (last_y_down && !y) {
			// Key Up
			RocketPad.getInstance ().updateKeyTime ("y", 0.0f);
			last_y_down = y;
		}
		if (!last_l1_down && l1) {
			// Key Down
			RocketPad.getInstance ().updateKeyTime ("l1", Time.time);
			last_l1_down = l1;
		} else if (last_l1_down && !l1) {
			// Key Up
			RocketPad.getInstance ().updateKeyTime ("l1", 0.0f);
			last_l1_down = l1;
		}
		if (!last_r1_down && r1) {
			// Key Down
			RocketPad.getInstance ().updateKeyTime ("r1", Time.time);
			last_r1_down = r1;
		} else if (last_r1_down && !r1) {
			// Key Up
			RocketPad.getInstance ().updateKeyTime ("r1", 0.0f);
			last_r1_down = r1;
		}
		// L2 and R2 use the same press and release detection, driven by the flags taken from the
		// axes instead of by keys.
		if (!last_l2_down && l2_button) {
						// Key Down
						RocketPad.getInstance ().updateKeyTime ("l2", Time.time);
						last_l2_down = l2_button;
				} else if (last_l2_down && !l2_button) {
						// Key Up
						RocketPad.getInstance ().updateKeyTime ("l2", 0.0f);
						last_l2_down = l2_button;
				}
		if (!last_r2_down && r2_button) {
			// Key Down
			RocketPad.getInstance ().updateKeyTime ("r2", Time.time);
			last_r2_down = r2_button;
		} else if (last_r2_down && !r2_button) {
			// Key Up
			RocketPad.getInstance ().updateKeyTime ("r2", 0.0f);
			last_r2_down = r2_button;
		}
		if (!last_select_down && select) {
			// Key Down
			RocketPad.getInstance ().updateKeyTime ("select", Time.time);
			last_select_down = select;
		} else if (last_select_down && !select) {
			// Key Up
			RocketPad.getInstance ().updateKeyTime ("select", 0.0f);
			last_select_down = select;
		}
		if (!last_start_down && start) {
			// Key Down
			RocketPad.getInstance ().updateKeyTime ("start", Time.time);
			last_start_down = start;
		} else if (last_start_down && !start) {
			// Key Up
			RocketPad.getInstance ().updateKeyTime ("start", 0.0f);
			last_start_down = start;
		}
	}
	
}
