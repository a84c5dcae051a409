using UnityEngine;

[System.Serializable]
public class J_EasyTouchTemplate : MonoBehaviour {

	/// <summary>
	/// Main has an empty body, so no touch input is handled here.
	/// </summary>
	public void Main () {
	
	}
}
