/*
 * Turns this object into a monster once monster_id and monster_lv are both nonzero. Any existing
 * MonsterController is removed at once, a new one is added with a MonsterInfo for that id and
 * level, and this component then destroys itself so the swap happens only once.
 */
using UnityEngine;

public class TestAiController : MonoBehaviour {

    public int monster_id = 0;
    public int monster_lv = 0;
    // Use this for initialization
    void Start()
    {
    
    }
    
    // Update is called once per frame
    void Update()
    {
        if (monster_id != 0 && monster_lv != 0)
        {
            Schemas.MonsterConfigMonsters monster_data = MonsterConfigData.getInstance().getMonsterInfoByID(monster_id);
            MonsterController mc = GetComponent<MonsterController>();
            if (mc != null)
            {
                DestroyImmediate(mc);
            }
            mc = gameObject.AddComponent<MonsterController>();
            mc.attr = new MonsterInfo(monster_id, monster_lv, false);
            Destroy(this);
        }
    }
}
