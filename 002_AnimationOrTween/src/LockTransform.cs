/*
 * Moves this object to follow a trailing origin of locked_trans, clamped so the view stays inside
 * the map, then scrolls the "After" background layers by the camera's position. Update skips all
 * work while the target's world position equals the one recorded by the last repeating. Otherwise
 * it runs updateLockedTransOrign, repeating and updateAfterMap, in that order, because each step
 * reads what the previous one wrote. directUpdate forces the same sequence without the
 * unchanged-position check.
 */
using UnityEngine;

public class LockTransform : MonoBehaviour
{
	public Transform locked_trans;
	public Transform locked_trans_orign;
	
	/// <summary>
	/// Static and shared by all instances. The camera extents and the clamp limits are computed
	/// only while this is null, so call reset() after the camera or map changes.
	/// </summary>
	protected static Vector3[] world_corners = null;
	protected float last_player_x_ratio;
	
	protected float left_x;
	protected float right_x;
	protected float top_y;
	protected static float half_width;
	protected static float half_height;
	protected static float last_player_x;
	protected static float last_player_y;
	
	protected Transform cachedTransform;
	// Use this for initialization
	void Start ()
	{
		cachedTransform = transform;
	}
	
	public static void reset()
	{
		world_corners = null;
	}
	
	/// <summary>
	/// The camera's world corners give half extents. Example: width 40 and a half_width of 8 give X
	/// limits of -12 and 12. Only the top edge limits Y.
	/// </summary>
	void repeating(bool smooth = true)
	{
		// 实时刷新摄像机的坐标位置;		
		if(world_corners == null)
		{
			world_corners = NGUITools.GetWorldCorners(Camera.main);
			half_width = (world_corners[2].x - world_corners[0].x) / 2;
			half_height = (world_corners[1].y - world_corners[0].y) / 2;
			left_x = -SceneCore.instance.data.width / 2 + getHalfWidth();
			right_x = SceneCore.instance.data.width / 2 - getHalfWidth();
			top_y = SceneCore.instance.data.height / 2 - getHalfHeight();
			
		}
		Vector3 target_pos = new Vector3(locked_trans_orign.position.x, locked_trans_orign.position.y, cachedTransform.position.z);
		if(target_pos.x < left_x)
		{
			target_pos.x = left_x;
		}
		else if(target_pos.x > right_x)
		{
			target_pos.x = right_x;
		}
		if (target_pos.y > top_y)
		{
			target_pos.y = top_y;
		}
		cachedTransform.position = target_pos;
		// Stores the target's own position, not the trailing origin, because that is what Update
		// compares.
		last_player_x = locked_trans.position.x;
		last_player_y = locked_trans.position.y;
	}
	
	void onComplete()
	{
	}
	
	/// <summary>
	/// ratio is the camera X divided by map width; each layer X is ratio × speed_ratio × (width − 2
	/// × half_width). Example: X 6 and width 40 give 0.15. With speed_ratio 0.5 and half_width 8,
	/// that gives 0.15 × 0.5 × 24 = 1.8.
	/// </summary>
	void updateAfterMap()
	{
		// 更新 ui 后景;	
		float ratio = cachedTransform.position.x / SceneCore.instance.data.width;
		if(last_player_x_ratio != ratio)
		{
			last_player_x_ratio = ratio;
		}
		for(int i=0;i<SceneCore.instance.mapLayers.Length;i++)
		{
			MapToolBehaviour m = SceneCore.instance.mapLayers[i];
			if(m != null)
			{
				if(m.type == MapToolType.After)
				{
					Vector3 v3 = m.transform.localPosition;
					v3.x = ratio * m.speed_ratio * (SceneCore.instance.data.width - getHalfWidth() * 2);
					v3.y = transform.position.y * m.speed_y_ratio + m.ori_y;
					m.transform.localPosition = v3;
				}
			}
		}
	}
	
	/// <summary>
	/// Horizontal dead zone: the origin stays put while the target is within 1 unit, then trails it
	/// by exactly 1. Example: target 5 and origin 3.5 give diff 1.5, so the origin moves to 4. Y
	/// follows directly. The origin is created on first use as a sibling of the target, at the same
	/// local position.
	/// </summary>
	void updateLockedTransOrign()
	{
		if(locked_trans_orign == null)
		{
			locked_trans_orign = new GameObject("orign").transform;
			locked_trans_orign.parent = locked_trans.parent;
			locked_trans_orign.localPosition = locked_trans.localPosition;
		}
		float diffX = locked_trans.localPosition.x - locked_trans_orign.localPosition.x;
		Vector3 ori = locked_trans_orign.localPosition;
		float max = 1f;
		if(Mathf.Abs(diffX) >= max)
		{
			if(diffX <= -max)
			{
				ori.x = locked_trans.localPosition.x + max;
			}
			else
			{
				ori.x = locked_trans.localPosition.x - max;
			}
		}
		ori.y = locked_trans.localPosition.y;
		locked_trans_orign.localPosition = ori;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(locked_trans != null && SceneCore.instance != null)
		{
			//如果主角的位置没变,位置不需要进行更新;
			if(last_player_x == locked_trans.position.x && last_player_y == locked_trans.position.y)
			{
				return;
			}
			// 更新目标的原点位置;
			updateLockedTransOrign();
		    // 更新镜头原点位置;
			repeating();
			// 更新后景的坐标;
			updateAfterMap();
		}
	}
	
	void forceReset()
	{
		// 更新 ui 后景;	
		float ratio = cachedTransform.position.x / SceneCore.instance.data.width;
		if(last_player_x_ratio != ratio)
		{
			last_player_x_ratio = ratio;
		}
		for(int i=0;i<SceneCore.instance.mapLayers.Length;i++)
		{
			MapToolBehaviour m = SceneCore.instance.mapLayers[i];
			if(m != null)
			{
				if(m.type == MapToolType.After)
				{
					Vector3 v3 = m.transform.localPosition;
					v3.x = ratio * m.speed_ratio * (SceneCore.instance.data.width - getHalfWidth() * 2);
					v3.y = transform.position.y * m.speed_y_ratio + m.ori_y;
					m.transform.localPosition = v3;
				}
			}
		}
	}
	/// <summary>
	/// Safe to call before Start, since it caches the transform itself.
	/// </summary>
	public void directUpdate()
	{
		if(cachedTransform == null)
		{
			cachedTransform = transform;
		}
		if(locked_trans != null && SceneCore.instance != null)
		{
			updateLockedTransOrign();
			repeating(false);
			forceReset();
			updateAfterMap();
		}
	}
	
	/// <summary>
	/// Both half extents are zero until repeating has read the camera corners.
	/// </summary>
	public static float getHalfWidth()
	{
		return half_width;
	}
	
	public static float getHalfHeight()
	{
		return half_height;
	}
}
