using UnityEngine;

/// <summary>
/// Has no state or behaviour. OnClick is an empty handler.
/// </summary>
public class ContainerCollider:MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
	}

}
