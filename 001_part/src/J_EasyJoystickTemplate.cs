using UnityEngine;

[System.Serializable]
public class J_EasyJoystickTemplate : MonoBehaviour {
	
	/// <summary>
	/// Main has an empty body; attaching this changes nothing at runtime.
	/// </summary>
	public void Main () {
	
	}
}
