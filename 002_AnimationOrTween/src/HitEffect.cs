/*
 * Plays a random hit burst around the point where this object was placed. It spawns a flash, a
 * death effect when the hit kills, a light and smoke; each is loaded by path, taken from ObjPool
 * and parented here. enable starts the spawning coroutine and schedules finish six seconds later.
 * finish destroys this holder together with any spawned children still attached.
 */
using UnityEngine;
using System.Collections;

public class HitEffect : MonoBehaviour {
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void finish()
    {
        Destroy(gameObject);
    }

    private IEnumerator actionEffect(bool need_die)
    {
        // Integer Random.Range excludes its upper bound, so this picks flash_1 or flash_2. The
        // light and smoke names below are chosen the same way.
        string flash_name = "effect/flash_" + Random.Range(1, 3);
        ResourceHelper.Instantiate(flash_name, flash_name, delegate(string name, Object res) {
            GameObject obj = ObjPool.Instantiate(res);
            obj.transform.parent = transform;
            obj.transform.localPosition = new Vector3(Random.Range(0f, 0.5f), Random.Range(-0.2f, 1f), 0);
            obj.transform.localEulerAngles = new Vector3(0, 0, Random.Range(-30, 30));
            // Each child gets its own DelayDestroy of 4 or 5 seconds, which is shorter than the 6
            // second finish.
            obj.AddComponent<DelayDestroy>().delay = 4f;
        });

        // Everything after this yield is spawned one frame after the flash.
        yield return null;
        if (need_die)
        {
            ResourceHelper.Instantiate("effect/die_effect", "effect/die_effect", delegate(string name, Object res) {
                GameObject obj = ObjPool.Instantiate(res);
                obj.transform.parent = transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localEulerAngles = Vector3.zero;
                obj.AddComponent<DelayDestroy>().delay = 4f;
            });
        }

        string light_name = "effect/light_" + Random.Range(1, 3);
        ResourceHelper.Instantiate(light_name, light_name, delegate(string name, Object res) {
            GameObject obj = ObjPool.Instantiate(res);
            obj.transform.parent = transform;
            obj.transform.localPosition = new Vector3(Random.Range(0.3f, 1f), Random.Range(-0.2f, 0.5f), 0);
            obj.transform.localEulerAngles = new Vector3(0, 0, Random.Range(-20, 60));
            obj.AddComponent<DelayDestroy>().delay = 4f;
        });

        if (need_die)
        {
            // A killing hit gets four smoke puffs, whose rotations are built from i * 90 degrees
            // plus jitter; an ordinary hit gets a single puff.
            for (int i = 0; i < 4; ++i)
            {
                string smoke_name = "effect/smoke_" + Random.Range(1, 3);
                ResourceHelper.Instantiate(smoke_name, smoke_name, delegate(string name, Object res) {
                    GameObject obj = ObjPool.Instantiate(res);
                    obj.transform.parent = transform;
                    obj.transform.localPosition = new Vector3(Random.Range(1f, 2f), Random.Range(-0.2f, 0.2f), 0);
                    obj.transform.localEulerAngles = new Vector3(0, 0, i * 90f + Random.Range(-20, 20));
                    obj.AddComponent<DelayDestroy>().delay = 5f;
                });
            }
        }
        else
        {
            string smoke_name = "effect/smoke_" + Random.Range(1, 3);
            ResourceHelper.Instantiate(smoke_name, smoke_name, delegate(string name, Object res) {
                GameObject obj = ObjPool.Instantiate(res);
                obj.transform.parent = transform;
                obj.transform.localPosition = new Vector3(Random.Range(1f, 2f), Random.Range(-0.2f, 0.2f), 0);
                obj.transform.localEulerAngles = new Vector3(0, 0, Random.Range(-40, 50));
                obj.AddComponent<DelayDestroy>().delay = 5f;
            });
        }
    }

    /// <summary>
    /// Must be called once after AddComponent, as MonsterController.damage does. Without it nothing
    /// spawns and finish is never scheduled.
    /// </summary>
    public void enable(bool need_die)
    {
        StartCoroutine(actionEffect(need_die));
        Invoke("finish", 6f);
    }
}
