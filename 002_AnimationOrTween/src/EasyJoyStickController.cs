using UnityEngine;

/// <summary>
/// The on-screen stick of the touch pad: a drag (NGUI OnDrag, in screen pixels) moves the thumb up
/// to radius from the centre and sets RocketPad.axis to the offset over radius; letting go centres
/// it.
/// </summary>
public class EasyJoyStickController : MonoBehaviour
{
	public static EasyJoyStickController instance;
	public float radius = 80f;
	private Vector2 offset = Vector2.zero;

	void Awake()
	{
		instance = this;
	}

	void OnDrag(Vector2 delta)
	{
		offset += delta;
		if (offset.magnitude > radius) {
			offset = offset.normalized * radius;
		}
		RocketPad.getInstance().axis = offset / radius;
	}

	void OnPress(bool pressed)
	{
		if (!pressed) {
			release();
		}
	}

	// Hidden while paused or talking (TopMenuPanel), so the stick must not stay pushed.
	void OnDisable()
	{
		release();
	}

	private void release()
	{
		offset = Vector2.zero;
		RocketPad.getInstance().axis = Vector2.zero;
	}
}
