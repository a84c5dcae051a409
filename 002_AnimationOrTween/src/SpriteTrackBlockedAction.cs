/*
 * Moves a blocked projectile along a falling arc. Each frame, gravity lowers the vertical speed,
 * the horizontal speed decays by 15 units per second, and the sprite turns to face its motion
 * unless the track locks its rotation. The object is destroyed once it reaches ground height. init
 * must run before the first Update, because Update reads action.
 */
using UnityEngine;


public class SpriteTrackBlockedAction:MonoBehaviour
{
	protected BaseController cntl;
	public float speed;
	protected float speed_y;
	protected float _g;
	protected float _acspeed;
	protected SpriteTrackAction action;
	protected Transform cachedTransform;
	
	void Start()
	{
		cachedTransform = transform;
	}
	
	void Update()
	{
		speed_y -= _g * Time.smoothDeltaTime;
		
		if(speed > 0)
		{
			speed -= _acspeed * Time.smoothDeltaTime;
		}else{
			speed += _acspeed * Time.smoothDeltaTime;
		}
		
		Vector3 mov = new Vector3(speed * Time.smoothDeltaTime,speed_y * Time.smoothDeltaTime,0);
		cachedTransform.position += mov;	
		if(!action.track_line_lock_eular)
		{
			Vector3 dir = mov.normalized;
			Vector3 euler = Quaternion.LookRotation(dir).eulerAngles;
			if(dir.x > 0)
			{
				cachedTransform.localEulerAngles = new Vector3(0,0,-euler.x);
			}else{
				cachedTransform.localEulerAngles = new Vector3(0,0,euler.x + 180);
			}
		}
		
		float t_y = 0;
		BaseController.checkLandToGlobal(cachedTransform.position, out t_y);
		
		if(cachedTransform.position.y <= t_y)
		{
			Destroy(gameObject);			
		}	
	}
	
	public void init(SpriteTrackAction action)
	{
		this.action = action;
		cntl = action.getCntl();
		// Negated so the object flies back opposite to the track's last horizontal direction;
		// vertical speed starts at zero.
		speed = -action.getLastTrackSpeed().x;
		_g = ParamConfig.getInstance().getParamValue("GAcSpeed") ;
		
		_acspeed = 15f;
	}
}
