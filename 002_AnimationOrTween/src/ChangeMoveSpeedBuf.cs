using UnityEngine;

public class ChangeMoveSpeedBuf : MonoBehaviour
{
	public int moveSpeed;
	public float duration; // 持续时间
	public BaseController cntl;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Destroying the component always undoes the speed change, including early removal.
	/// </summary>
	void OnDestroy()
	{
		cntl.attr.MoveSpeed -= moveSpeed;
	}
	
	void finish()
	{
		Object.Destroy(this);		
	}
	
	public void enable()
	{
		// Applied once on enable and reverted in OnDestroy after duration seconds.
		cntl.attr.MoveSpeed += moveSpeed;
		Invoke("finish", duration);
	}
}
