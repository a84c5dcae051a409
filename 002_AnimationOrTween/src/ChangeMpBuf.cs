using UnityEngine;

public class ChangeMpBuf : MonoBehaviour {
	public BaseController cntl;
	public int mp;
	public float elapse; // 每次回蓝间隔
	public float duration; // 持续时间
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Each tick adds mp; a negative mp drains it the same way.
	/// </summary>
	void action()
	{
		if(cntl == null)
		{
			Object.Destroy(this);
			return;
		}
		
		cntl.addMp(mp);
		// Duration 3 with elapse 1 gives three ticks.
		duration -= elapse;
		if(duration <= 0)
		{
			CancelInvoke();
			Object.Destroy(this);
		}
	}
	
	public void enable()
	{
		InvokeRepeating("action", elapse, elapse);
	}
}
