/*
 * Hit detection for a sprite action. A box is offset from the object, mirrored when the controller
 * faces left, and tested against attackable enemies from Core.findTargets. Each hit spawns a "hit"
 * object that runs the handler's hit script, and overlapping bullets from other controllers are
 * sent back. init reads the settings from dictParams and picks one of four modes: timed checks, a
 * repeating 0.1 s check, a single immediate check, or a hit at the track's end.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
///  检测位置的碰撞体，碰撞触发
/// </summary>
public class SpriteTriggerAction:BaseSpriteAction
{
	/// <summary>
	/// Set to Time.time at the end of init; Update destroys the component 30 s after that.
	/// </summary>
	protected float start_time = 0;
	/// <summary>
	/// 执行碰撞触发
	/// </summary>
	public bool collider_trigger = false;
	/// <summary>
	/// 碰撞多人目标
	/// </summary>
	public bool collider_not_destroy = false;
	
	/// <summary>
	/// 是否到达终点触发
	/// </summary>
	public bool reach_trigger = false;
	
	/// <summary>
	/// 到达终点触发之前需要的时间
	/// </summary>
	public float reach_elapse_time = 0;
	
	/// <summary>
	/// 距离父节点的偏移量
	/// </summary>
	public Vector2 dist = Vector2.zero;
	
	/// <summary>
	/// 碰撞体的范围
	/// </summary>
	public Vector2 range = Vector2.zero;
	
	/// <summary>
	/// 碰撞范围，触发时间集合
	/// </summary>
	public string collider_time_sequence = string.Empty;
	
	/// <summary>
	/// 碰撞触发的总次数
	/// </summary>
	public int collider_total_count = 0;
	

	public float collider_min_time = 0;
	public float collider_total_time = 0;
	
	protected float det_time = 0;
	
	/// <summary>
	/// Check times in seconds parsed from the sequence, consumed from the front as det_time reaches
	/// each one.
	/// </summary>
	protected List<float> collider_time_sequence_values = new List<float>();
	
	/// <summary>
	/// 碰撞范围
	/// </summary>
	protected Bounds collid_bounds = new Bounds();
	
	/// <summary>
	/// 跳帧碰撞绘制碰撞体的时间
	/// </summary>
	protected float collid_draw_bounds_end_ticket = 0;
	
	/// <summary>
	/// Targets already hit; later checks skip them unless collider_multi_times is set.
	/// </summary>
	protected List<BaseController> collider_list = new List<BaseController>();
	
	public bool collider_multi_times = false;
	
	protected Vector3 old_position;
	
	void Start()
	{
	}
	
	void OnDestroy()
	{
		elem_handler.removeAction(this,false);
	}
	
	public override void changeCntl(BaseController cntl)
	{
		this.cntl = cntl;
		this.owner = cntl.transform;
	}
	
	/// <summary>
	/// With reach_trigger set, this spawns one hit object at the current position with no target.
	/// The component then removes itself only when no time sequence is set, so timed checks keep
	/// running.
	/// </summary>
	public void trackFinish()
	{
		if(reach_trigger)
		{
			Dictionary<string,object> dict = new Dictionary<string, object>();
			foreach(KeyValuePair<string,object> kv in elem_handler.hit_atom.script_params)
			{
				dict.Add(kv.Key,kv.Value);
			}
			dict.Add("owner",cntl.transform);
			
			GameObject item = new GameObject("hit");
			item.transform.position = transform.position;
			BaseSpriteAction action = item.AddComponent(Type.GetType(elem_handler.hit_atom.script_name)) as BaseSpriteAction;
			action.elem_handler = elem_handler;
			elem_handler.actions.Add(action);
			action.initWithParams(dict);
		}
		
		if(string.IsNullOrEmpty(collider_time_sequence))
		{
			GameObject.Destroy(this);	
		}
	}
	
	/// <summary>
	/// 检测碰撞，发射子弹
	/// </summary>
	private bool checkCollider()
	{
		// If the owning controller is gone, the component removes itself and returns true.
		if(cntl == null || cntl.gameObject == null)
		{
			Destroy(this);
			return true;
		}
		
		// range is the full size of the box. Example: position (10,0), dist (2,1) and facing left
		// give a centre of (8,1).
		Bounds bounds = new Bounds(transform.position + new Vector3(cntl.left?-dist.x:dist.x,dist.y,0),range);
		collid_bounds = bounds;
		
		List<BaseController> targets = new List<BaseController>(Core.findTargets(cntl));
		
		bool collided = false;
		foreach(BaseController item in targets)
		{
			if(item.canBeAttacked() == false)
				continue;
			
			if(collider_multi_times == false && collider_list.Contains(item))
				continue;
			
			if(item.isIntersect(bounds))
			{		
				// A target in the block state makes a bullet on this object bounce off instead of
				// taking a hit. This does not apply when the component sits on the owner's own
				// object or when the owner's monster config Type is 1. A blocking target is
				// neither hit nor added to collider_list.
				if(gameObject != cntl.gameObject && item.animator_fsm.current_state_name == AnimatorFSMBlockState.STATE_NAME
					 && (cntl.attr as MonsterInfo).monsterConfig.Type != 1){
					SpriteTrackAction trackaction = gameObject.GetComponent<SpriteTrackAction>();
					if(trackaction != null && trackaction.is_bullet){
					 	trackaction.createBlockedAction( );	
					}
				}else if(elem_handler.hit_atom != null){
					Dictionary<string,object> dict = new Dictionary<string, object>();
					foreach(KeyValuePair<string,object> kv in elem_handler.hit_atom.script_params)
					{
						dict.Add(kv.Key,kv.Value);
					}
					dict.Add("owner",cntl.transform);
					dict.Add("target",item.transform);
					
					GameObject hit_obj = new GameObject("hit");
					hit_obj.transform.position = transform.position;
					BaseSpriteAction action = hit_obj.AddComponent(Type.GetType(elem_handler.hit_atom.script_name)) as BaseSpriteAction;
					action.elem_handler = elem_handler;
					// True when the trigger now lies to the left of its position at init.
					dict.Add("trigger_dir_toleft",transform.position.x < old_position.x);
					elem_handler.actions.Add(action);
					
					action.initWithParams(dict);
					if(collider_multi_times == false)
					{
						collider_list.Add(item);
					}
					collided = true;
				}
			}
		}
		// Runs whether or not a target was hit; disabled bullets and the owner's own bullets are
		// skipped.
		List<SpriteTrackAction> list = SpriteTrackAction.bullets_list;		
		for(int i = 0; i < list.Count;i++)
		{
			if(!list[i].enabled || list[i].getCntl() == cntl)
				continue;
	
			if(bounds.Intersects(list[i].getBulletBounds()))
			{
				list[i].back(cntl);
			}
		}	
		
		collid_draw_bounds_end_ticket = Time.time + 1;
		return collided;
	}
	
	void Update()
	{
		// Destroy only takes effect after this frame, so the rest of Update still runs.
		if(Time.time - start_time >= 30)
		{
			Destroy(this);
		}

		if(string.IsNullOrEmpty(collider_time_sequence))
			return;
		
		if(collider_time_sequence_values.Count == 0)
		{
			Destroy(this);
			return;
		}
		
		det_time += Time.deltaTime;
		
		// Only one entry is consumed per frame, so several times that pass in the same frame fire
		// on successive frames.
		if(det_time >= collider_time_sequence_values[0])
		{
			check();	
			collider_time_sequence_values.RemoveAt(0);
		}
	}

	private void check()
	{
		// Unless collider_not_destroy is set, a hit ends the action. A separate object is
		// destroyed whole, while on the owner's own object only this component is removed.
		if(collider_trigger) //碰撞体
		{
			if(checkCollider() && !collider_not_destroy)
			{ //碰撞
				if(cntl != null && gameObject != cntl.gameObject){
					Destroy(gameObject);
				}else{
					Destroy(this);
				}
	
			}
		}
	}
	
	public override bool init ()
	{
		base.init();	
		
		old_position = transform.position;
		
		// These are unboxing casts, so each value must be stored as exactly this type, for example
		// a float and not a double.
		collider_trigger = (bool)dictParams["collider_trigger"];
		reach_trigger = (bool)dictParams["reach_trigger"];
		reach_elapse_time = (float)dictParams["reach_elapse_time"];
		dist = (Vector2)dictParams["dist"];
		range = (Vector2)dictParams["range"];
		collider_time_sequence = (string)dictParams["collider_time_sequence"];	
	
		if(dictParams.ContainsKey("collider_multi_times"))
		{
			collider_multi_times = (bool)dictParams["collider_multi_times"];
		}
		if(dictParams.ContainsKey("collider_not_destroy"))
		{
			collider_not_destroy = (bool)dictParams["collider_not_destroy"];
		}
		
		if(dictParams.ContainsKey("collider_total_count"))
		{
			collider_total_count = (int)dictParams["collider_total_count"];
		}
		if(dictParams.ContainsKey("collider_min_time"))
		{
			collider_min_time = (float)dictParams["collider_min_time"];
		}
		if(dictParams.ContainsKey("collider_total_time"))
		{
			collider_total_time = (float)dictParams["collider_total_time"];
		}
		
		// A sequence of "0" counts as no sequence, which selects the repeating check.
		if(collider_time_sequence == "0")
		{
			collider_time_sequence = string.Empty;
		}
		
		if(collider_trigger)
		{   
			if(!string.IsNullOrEmpty(collider_time_sequence))
			{
				// Example: "0.2,0.5" gives checks once 0.2 s and then 0.5 s of frame time have
				// accumulated.
				string[] arr = collider_time_sequence.Split(',');
				for(int i = 0; i < arr.Length ; i++)
				{
					collider_time_sequence_values.Add(float.Parse(arr[i], System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			else{
				InvokeRepeating("check",0.1f,0.1f);
			}

		}else{
			// With neither mode set: one immediate check runs, then the action removes itself.
			if(reach_trigger == false)
			{
				checkCollider();
					
				if(gameObject != cntl.gameObject){
					Destroy(gameObject);
				}else{
					Destroy(this);
				}
			}	
		}
		
		start_time = Time.time;
		return true;
	}
}
