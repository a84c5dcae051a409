using UnityEngine;

public class ChangeHpBuf : MonoBehaviour {
	public BaseController cntl;
	public int hp;
	public float elapse; // 每次回血间隔
	public float duration; // 持续时间

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs every elapse seconds from InvokeRepeating once enable is called.
	/// </summary>
	void action()
	{
		if(cntl == null)
		{
			Object.Destroy(this);
			return;
		}
		
		if(hp < 0)
		{
			// Negative hp is applied straight to CurHp, bypassing damage(), so dead() is not
			// called here.
			cntl.attr.CurHp += hp;
			cntl.showDamage(cntl, hp);
		}
		else if(hp > 0)
		{
			cntl.addHp(hp);
		}
		// A duration of 2 with elapse 0.5 gives four ticks.
		duration -= elapse;
		if(duration <= 0)
		{
			CancelInvoke();
			Object.Destroy(this);
		}
		// A death check is made on every tick, the last one too.
		if(cntl.attr.CurHp <= 0)
		{
			cntl.animator_fsm.change(AnimatorFSMDeadState.STATE_NAME);
			Object.Destroy(this);
		}
		
	}
	
	public void enable()
	{
		InvokeRepeating("action", elapse, elapse);
	}
}
