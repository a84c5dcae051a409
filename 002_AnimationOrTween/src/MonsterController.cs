/*
 * Runs a monster. init builds its animation FSM, adds and starts its MonsterAi and, when a HUD
 * exists, attaches a title banner with name, level and health bar. Each frame, Update takes the
 * facing from the skin's scale and keeps the shadow at ground height. damage spawns a HitEffect,
 * can interrupt an attack in progress, and pushes the new health to the banner, combo and HP
 * panels. dead pools the banner, stops the AI and switches to the dead state.
 */
using UnityEngine;

public class MonsterController : BaseController {

    public MonsterAi ai;
    private Transform shadow;
    private Transform skin_trans;
    private GameObject titleBannerPanel;
    public int[] hurtDefTimes = new int[3];

    // Use this for initialization
    void Start()
    {
        init();
    }

    // Update is called once per frame
    void Update()
    {
        // Monsters whose config sets Type to 1 keep whatever facing they already have. All others,
        // including ones without attr, take their facing from the skin transform.
        if (attr != null && (attr as MonsterInfo).monsterConfig.TypeSpecified && (attr as MonsterInfo).monsterConfig.Type == 1)
        {
        }
        else
        {
            // A negative z scale on the skin is read as facing left.
            if (skin_trans.localScale.z < 0)
            {
                _left = true;
            }
            else
            {
                _left = false;
            }
        }

        if (shadow != null)
        {
            // The ground height baseLandY is converted to world space through the parent. The
            // shadow keeps its own x and z and takes only this y, so it stays on the ground while
            // the body jumps or floats.
            Vector3 pos = cachedTransform.parent.TransformPoint(cachedTransform.localPosition.x, baseLandY, cachedTransform.localPosition.z);
            Vector3 p = shadow.position;
            p.Set(shadow.position.x, pos.y, shadow.position.z);
            shadow.position = p;
        }
    }

    public override void init()
    {
        base.init();

        shadow = cachedTransform.Find("body/shadow");
        skin_trans = cachedTransform.Find("body/skin");
        
        left = false;

        animator_fsm = new MonsterAnimatorFSM();
        // Both animator flags are cleared before the FSM starts.
        animator.SetBool("float", false);
        animator.SetBool("die", false);
        animator_fsm.start(this);
        ai = gameObject.AddComponent<MonsterAi>();
        ai.start();

        if (HUDPanel.instance != null)
        {
            PanelBase.addChildGameObject(HUDPanel.instance.transform, "panel/MonsterTitleBanner", "MonsterTitleBanner", delegate(string name, Object res) {
                titleBannerPanel = res as GameObject;
                TitleBannerPanel tbp = titleBannerPanel.AddComponent<TitleBannerPanel>();
                tbp.owner = transform;
                tbp.title = (attr as MonsterInfo).monsterConfig.Name + "[EE1111FF]LV" + (attr as MonsterInfo).monsterLV + "[-]";
                // The banner sits 0.4 units above the top of the monster's bounds.
                tbp.height = bounds.size.y + 0.4f;
                tbp.monster_controller = this;
                tbp.enable();
                // Called directly once, so the banner is updated right away rather than on its
                // next frame.
                tbp.Update();
            });
        }
    }

    public override void damage(BaseController attacker, int dmg, bool need_stop_skill = false)
    {
        GameObject effect = new GameObject("hit_effect");
        effect.transform.position = lastHitCollider.transform.position;
        // The effect keeps the default rotation unless the attacker is to the right (larger local
        // x), in which case it is turned 180 degrees about Y.
        effect.transform.localEulerAngles = Vector3.zero;
        
        if (attacker.cachedTransform.localPosition.x > cachedTransform.localPosition.x) 
        {
            effect.transform.localEulerAngles = new Vector3(0, 180f, 0);
        }
        
        // The death variant plays when there is no attr or when this hit is lethal. CurHp 30 with
        // dmg 30 gives true and CurHp 31 gives false. CurHp 0 also gives false, so an already dead
        // monster gets a plain effect.
        effect.AddComponent<HitEffect>().enable(attr == null || (attr.CurHp > 0 && attr.CurHp <= dmg));

        if (attr == null)
        {
            return;
        }

        if (attr.CurHp > 0)
        {
            if (need_stop_skill)
            {
                // Unless bati is set, a forced stop destroys the sequence of an attack in progress
                // and halts the AI.
                if (!bati && animator_fsm.current_state_name == MonsterAnimatorFSMAttackState.STATE_NAME)
                {
                    MonsterAnimatorFSMAttackState state = animator_fsm.current() as MonsterAnimatorFSMAttackState;
                    if (state.seq != null)
                    {
                        state.seq.forceDestroy();
                    }
                }

                if (!bati)
                {
                    ai.stop();
                }
            }
            
            // base.damage is called without need_stop_skill, so it gets the default false.
            base.damage(attacker, dmg);
            
            if (titleBannerPanel != null)
            {
                // The bar value is current hp over max hp as floats, e.g. 45 of 60 hp gives 0.75.
                // It is read after base.damage has applied the hit.
                titleBannerPanel.GetComponent<TitleBannerPanel>().transform.Find("HpBar").GetComponent<UISlider>().value = (float)attr.curHp / (float)attr.maxHp;
            }

            if (ComboPanel.instance != null)
            {
                ComboPanel.instance.combo++;
                ComboPanel.instance.updateData();
            }

            if (HpPanel.instance != null)
            {
                HpPanel.instance.updateTargetHp(attr.CurHp, attr.MaxHp);
            }
        }

        // The integer range gives 0 to 99, so 51 of the 100 values play hit_01 and 49 play hit_02.
        if (Random.Range(0, 100) <= 50)
        {
            SoundManager.getInstance().play("hit_01", false, false, true, 0.5f);
        }
        else
        {
            SoundManager.getInstance().play("hit_02", false, false, true, 0.5f); 
        }
    }

    public override void dead() {
        base.dead();

        if (titleBannerPanel != null)
        {
            // The banner goes back to ObjPool instead of being destroyed.
            ObjPool.add(titleBannerPanel);
        }

        ai.stop();
        animator_fsm.change(MonsterAnimatorFSMDeadState.STATE_NAME);
    }

    public override bool canBeAttacked()
    {
        return canBeAttack;
    }

    public override bool canBeFloatUp()
    {
        if (attr == null)
        {
            return canBeFloatUped;
        }

        // Monsters with an id below 300 never float; others, and monsters without attr, use
        // canBeFloatUped.
        if ((attr as MonsterInfo).monsterId < 300)
        {
            return false;
        }

        return canBeFloatUped;
    }

    public override void turn()
    {
        // Monster 204 turns by flipping left and swapping the ready_l and ready_r animator flags,
        // with ready_l set when it ends up not facing left. Every other monster uses the base
        // turn.
        if ((attr as MonsterInfo).monsterId == 204)
        {
            left = !left;
            if (!left) 
            {
                animator.SetBool("ready_l", true);
                animator.SetBool("ready_r", false);
            } 
            else
            {
                animator.SetBool("ready_l", false);
                animator.SetBool("ready_r", true);
            } 
        }
        else
        {
            base.turn();
        }
    }
}
