/*
 * Watches a button each frame and reports press edges to RocketPad under this object's name: the
 * current time when a press begins, and zero when it ends.
 */
using UnityEngine;

public class ControlPadPanelAction : MonoBehaviour
{
    private UIButton button;
    private UIButtonColor.State lastState;

	// Use this for initialization
	void Start()
	{
        button = GetComponent<UIButton>();
	}
	
	// Update is called once per frame
	void Update()
	{
		// lastState makes each transition report once instead of on every frame the button stays
		// pressed.
		if (button.state == UIButtonColor.State.Pressed && lastState != button.state)
		{
            RocketPad.getInstance().updateKeyTime(transform.name,Time.time);
			lastState = button.state;
		}
		else if (button.state != UIButtonColor.State.Pressed && lastState == UIButtonColor.State.Pressed)
		{
            RocketPad.getInstance().updateKeyTime(transform.name,0);
			lastState = button.state;
		}
	}
}
