/*
 * Keeps named groups of prefab items and loads one group's items strictly one after another. Each
 * item's completion callback starts the next item, either by direct recursion (load) or through a
 * new coroutine on UIManager (actionLoad). update_cb reports the count of finished items, the
 * total, and the name. In pooled mode, each loaded prefab is cloned pool_count times into ObjPool.
 * ResourceGroupManager is a singleton that keeps one group per name.
 */
using System.Collections.Generic;

public class ResourceGroupItem
{
    public string name;
    public string url;
    public bool resource_only = false;
    /// <summary>
    /// Defaults to 3 here, but addItem sets it to 1 unless told otherwise.
    /// </summary>
    public int pool_count = 3;
};

public class ResourceGroup
{
    public List<ResourceGroupItem> items = new List<ResourceGroupItem>();
    public string name;

    public ResourceGroup(string grpname)
    {
        this.name = grpname;
    }

    public void addItem(string name, string url, int pool_count = 1, bool resource_only = false)
    {
        // A duplicate name is ignored, so the first url registered under a name is kept.
        var item = items.Find(obj => { return obj.name == name; });
        if (item != null)
            return;
        var new_item = new ResourceGroupItem();
        new_item.name = name;
        new_item.url = url;
        new_item.pool_count = pool_count;
        new_item.resource_only = resource_only;

        items.Add(new_item);
    }

    public void removeItem(string name)
    {
        var item = items.Find(obj => { return obj.name == name; });
        if (item != null)
        {
            items.Remove(item);
        }
    }

    /// <summary>
    /// index must be a valid position in items. An empty group throws on the indexer.
    /// </summary>
    public void load(int index, onResourceGroupLoadFinish cb, onResourceGroupLoadUpdate update_cb)
    {
        var item = items[index];

        ResourceHelper.Instantiate(item.name, item.url, (string name, UnityEngine.Object res) =>
            {
                // Incremented before reporting, so update_cb gets the number of items done. With 3
                // items, the first completion reports (1, 3, name).
                ++index;
                if (update_cb != null)
                    update_cb(index, items.Count, name);
                if (index >= items.Count)
                {
                    if (cb != null)
                    {
                        cb();
                    }
                }
                else
                {
                    load(index, cb, update_cb);
                }
            }, false, item.resource_only);
    }

    public System.Collections.IEnumerator actionLoad(int index, onResourceGroupLoadFinish cb, onResourceGroupLoadUpdate update_cb, bool pool)
    {
        var item = items[index];
        // Each item starts at the end of a frame, which spreads a group's loading over frames.
        yield return new UnityEngine.WaitForEndOfFrame();

        if (pool)
        {
            // Pooled mode skips the pool and reads through Resources.Load (resource_only true,
            // from_pool_first false).
            ResourceHelper.Instantiate(item.name, item.url, (string name, UnityEngine.Object res) =>
               {
                   ++index;
                   if (res != null)
                   {
                       for (int i = 0; i < item.pool_count; ++i)
                       {
                           // Each clone is tagged with the prefab name and url, kept across scene
                           // loads, and handed to ObjPool.
                           UnityEngine.GameObject go = UnityEngine.Object.Instantiate(res) as UnityEngine.GameObject;
                           go.AddComponent<ObjPoolItemAllocate>().prefab_name = name;
                           go.GetComponent<ObjPoolItemAllocate>().prefab_url = item.url;

                           UnityEngine.Object.DontDestroyOnLoad(go);
                           ObjPool.add(go);
                       }
                   }
                   else
                       UnityEngine.Debug.LogError("Error:" + item.name+","+item.url);
                   // A missing resource is logged, but the chain still advances to the next item.
                   if (update_cb != null)
                       update_cb(index, items.Count, name);
                   if (index >= items.Count)
                   {
                       if (cb != null)
                       {
                           cb();
                       }
                   }
                   else
                   {
                       // The next item runs as a fresh coroutine rather than inside this
                       // callback's frame.
                       UIManager.getInstance().StartCoroutine(actionLoad(index, cb, update_cb, pool));
                   }
               }, false, true, false);
        }
        else
        {
            // Non-pooled mode tries ObjPool first, then asset bundles.
            ResourceHelper.Instantiate(item.name, item.url, (string name, UnityEngine.Object res) =>
            {
                ++index;
                if (update_cb != null)
                    update_cb(index, items.Count, name);
                if (index >= items.Count)
                {
                    if (cb != null)
                    {
                        cb();
                    }
                }
                else
                {
                    UIManager.getInstance().StartCoroutine(actionLoad(index, cb, update_cb, false));
                }
            }, false, false, true);
        }
    }

    public void loadAll(onResourceGroupLoadFinish cb, onResourceGroupLoadUpdate update_cb, bool pool = false)
    {
        // ResourceGroup is not a MonoBehaviour, so the UIManager instance hosts the coroutine.
        UIManager.getInstance().StartCoroutine(actionLoad(0, cb, update_cb, pool));
    }

    public void unloadAll()
    {
        for (int i = 0; i < items.Count; ++i)
        {
            // Drops one ResourceLoader reference per item name. Names that ResourceLoader does not
            // hold are ignored.
            ResourceLoader.getInstance().remove(items[i].name);
        }
    }
};

public class ResourceGroupManager
{
    protected static ResourceGroupManager _instance;
    protected List<ResourceGroup> grps = new List<ResourceGroup>();

    public static ResourceGroupManager getInstance()
    {
        if (_instance == null)
        {
            _instance = new ResourceGroupManager();
        }

        return _instance;
    }

    public ResourceGroup createGroup(string name)
    {
        // Asking for an existing name returns that group unchanged.
        var grp = grps.Find(obj => { return obj.name == name; });
        if (grp != null)
            return grp;
        var result = new ResourceGroup(name);
        grps.Add(result);
        return result;
    }

    public void removeGroup(string name, bool clean)
    {
        var grp = grps.Find(obj => { return obj.name == name; });
        if (grp != null)
        {
            // When clean is set, one reference per item is released before the group is forgotten.
            if (clean)
                grp.unloadAll();
            grps.Remove(grp);
        }
    }

    public void LoadAll()
    {
        int count = grps.Count;
        if (grps == null || count == 0)
            return;

        for (int i = 0; i < count; ++i)
        {
            // Every group starts its own coroutine with a no-op finish callback in non-pooled
            // mode, so groups load side by side.
            grps[i].loadAll(() =>{}, null);
        }
    }
};
