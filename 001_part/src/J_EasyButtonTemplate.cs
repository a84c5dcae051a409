using UnityEngine;

[System.Serializable]
public class J_EasyButtonTemplate : MonoBehaviour {
	
	/// <summary>
	/// Main has an empty body, so this component adds no behaviour.
	/// </summary>
	public void Main () {
	
	}
}
