/*
 * Keeps inactive GameObjects in a static pool grouped by prefab name. prepare instantiates copies,
 * tags each with an ObjPoolItemAllocate holding the name and url, and passes them to add. add
 * deactivates objects, keeps them across scene loads and files them by name; it destroys untagged
 * objects instead. get takes the oldest copy and reactivates it, or returns null when none is
 * left.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjPool
{
    protected static List<ObjPoolItem> pool = new List<ObjPoolItem>();
    protected static GameObject pool_obj = null;

	// 预加载prefab
	public static void prepare( string name, string url, int count )
	{
		{	
			// 先查找一遍，看看是否已经存在了
			ObjPoolItem old_item = pool.Find(obj=>obj.name==name);
			if ( old_item != null )	//已有制定数目的预加载
			{
				// Only the shortfall is created: asking for 5 when 3 are pooled creates 2, and
				// asking for 2 creates none.
				count -= old_item.objs.Count;
			}
		}
		if ( count > 0 )
		{
			ResourceHelper.Instantiate( 
				name, 
				url, 
				delegate(string uname, Object res) {
					for ( int i = 0; i < count; ++i )
					{
						GameObject obj = (GameObject)Object.Instantiate(res);
						ObjPoolItemAllocate allocator = obj.AddComponent<ObjPoolItemAllocate>();
						allocator.prefab_name = name;
						allocator.prefab_url = url;
						// 放入对象池
						add (obj);
					}
				},
				false,
				true,
				true);
		}
	}

	public static GameObject get( string name, string url )
	{
		ObjPoolItem item = pool.Find(obj=>obj.name==name);
		if ( item != null && item.objs.Count > 0 )
		{
			// Taken from the front, so objects come out in the order they were added.
			GameObject obj = item.objs.ToArray()[0];
			// remove from item
			item.objs.RemoveAt(0);
			
			if ( obj != null )
			{
				obj.SetActive(true);
			}
			return obj;
		}
		return null;
	}

    public static GameObject Instantiate(Object res)
    {
        GameObject prefab = res as GameObject;
        // A resource that already carries ObjPoolItemAllocate is returned itself rather than
        // copied.
        if (prefab.GetComponent<ObjPoolItemAllocate>() == null)
        {
            return (GameObject)Object.Instantiate(prefab);
        }
        else
        {
            return prefab;
        }
    }

    public static void add( GameObject gameObj )
	{
		// 确保存在对象池父对象
		if ( pool_obj == null )
		{
			pool_obj = new GameObject ("_pool");
			Object.DontDestroyOnLoad ( pool_obj );
		}
		
		// 如果该gameobject没有被预先设置名称，则不会放入对象池。
		ObjPoolItemAllocate allocate = gameObj.GetComponent<ObjPoolItemAllocate>();
		if ( allocate == null )
		{
			gameObj.SetActive(false);
			Object.Destroy( gameObj );
			return;
		}
		
		ObjPoolItem item = pool.Find(obj=>obj.name==allocate.prefab_name);
		// Later objects are unparented, not placed under _pool. They are reset to the local
		// position, rotation and scale the first object for this name had when it was added.
		if ( item != null )
		{
			// clean its parent
			gameObj.transform.parent = null;
            gameObj.transform.localEulerAngles = item.eular;
            gameObj.transform.localPosition = item.position;
            gameObj.transform.localScale = item.scale;
			gameObj.SetActive(false);
			Object.DontDestroyOnLoad(gameObj);
			// 直接添加入列，而不像prepare那样加载n个
			item.objs.Add( gameObj );
		}
		else
		{
			item = new ObjPoolItem();
			item.name = allocate.prefab_name;
			item.url = allocate.prefab_url;
            item.position = gameObj.transform.localPosition;
            item.eular = gameObj.transform.localEulerAngles;
            item.scale = gameObj.transform.localScale;
			gameObj.transform.parent = pool_obj.transform;
			gameObj.SetActive(false);
			item.objs.Add( gameObj );
			Object.DontDestroyOnLoad(gameObj);
			// 添加到各级容器中
			pool.Add(item);
		}
    }

    // 清除所有预加载
    public static void unprepare()
    {
        foreach (ObjPoolItem it in pool)
        {
            foreach (GameObject obj in it.objs)
            {
                Object.DestroyImmediate(obj);
            }
        }
        // The _pool parent object itself is left in place.
        pool.Clear();
    }

	// 移除指定prefab
	public static void remove(string name)
	{
		ObjPoolItem it = pool.Find(obj=>obj.name==name);
		if ( it != null)
		{
			foreach ( GameObject obj in it.objs )
			{
				Object.DestroyImmediate(obj);
			}
			pool.Remove(it);
		}
	}
}
