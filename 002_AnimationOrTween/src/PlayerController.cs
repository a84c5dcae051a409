/*
 * Runs the hero. init binds attr to the current player and starts the FSM in the stand state. It
 * also schedules hp, mp and block recovery every five seconds, and energy recovery at the
 * configured interval. damage applies full damage outside the block state, and inside it lets
 * remaining block points absorb the hit. canBeAttacked gives five seconds of protection after
 * revive and during rolls. revive refills hp and mp, then rebuilds the FSM with stop before
 * entering stand again.
 */
using UnityEngine;

public class PlayerController : BaseController {
    public static PlayerController instance;
    private Transform shadow;
    protected float revive_end_time;
    public bool near_npc = false;
    protected GameObject foot_effet;

    // Use this for initialization
    void Start()
    {
        // instance is set before init, so other code can reach the hero once its Start has run.
        instance = this;
        init();
    }

    public void reviveMp()
    {
        if (attr == null)
        {
            return;
        }

        // Recovery happens only while hp is above zero, so a dead hero gains nothing until revive.
        if (attr.curHp > 0)
        {
            attr.CurMp += attr.regainMp;
            attr.CurHp += attr.regainHp;
            attr.CurBlock += attr.RegainBlock;

            if (HpPanel.instance != null)
            {
                updateHpAndMp();
                HpPanel.instance.updateOwnerBlock(attr.CurBlock, attr.MaxBlock);
            }
        }
    }

    private void reviveEnergy()
    {
        attr.Energy += EnergyConfigData.getInstance().getRaw().Recover.Value;
        // Energy is capped at the configured maximum, e.g. 95 plus a recovery of 10 with a max of
        // 100 gives 100.
        if (attr.Energy > EnergyConfigData.getInstance().getRaw().Base.Max)
        {
            attr.Energy = EnergyConfigData.getInstance().getRaw().Base.Max;
        }
    }

    private void Update()
    {
        Vector3 pos = cachedTransform.parent.TransformPoint(cachedTransform.localPosition.x, baseLandY, cachedTransform.localPosition.y);
        // The shadow keeps the hero's world x and z and takes its y from the ground height
        // converted through the parent.
        shadow.position = new Vector3(transform.position.x, pos.y, transform.position.z);
    }

    public void enableFootEffect(bool enable)
    {
        if (enable)
        {
            if (foot_effet == null)
            {
                ResourceHelper.Instantiate("effect/foot_02", "effect/foot_02", delegate(string name, Object res) {
                    // The callback checks foot_effet again, so if another request created it
                    // first, this one only reactivates that object instead of adding a second
                    // effect.
                    if (foot_effet == null)
                    {
                        GameObject effect_go = ObjPool.Instantiate(res);
                        
                        effect_go.transform.parent = cachedTransform;
                        effect_go.transform.localScale = (res as GameObject).transform.localScale;
                        effect_go.transform.localPosition = Vector3.zero;
                        effect_go.transform.localEulerAngles = Vector3.zero;
                        effect_go.transform.name = "foot_effect";
                        if (left)
                        {
                            // When facing left, the effect is turned 180 degrees about Y.
                            effect_go.transform.localEulerAngles = new Vector3(0, 180f, 0);
                        }
                        foot_effet = effect_go;
                    }
                    else
                    {
                        if (!foot_effet.activeSelf)
                        {
                            foot_effet.SetActive(true);
                        }
                    }
                    
                });
            }
            else
            {
                if (!foot_effet.activeSelf)
                {
                    foot_effet.SetActive(true);
                }
            }
        }
        else
        {
            if (foot_effet != null && foot_effet.activeSelf)
            {
                // Disabling only deactivates the object, so the next enable reuses it without
                // loading.
                foot_effet.SetActive(false);
            }
        }
    }

    public override void init()
    {
        base.init();

        shadow = cachedTransform.Find("shadow");
        
        attr = GamePlayerManager.getInstance().CurPlayer;
        
        animator_fsm = new AnimatorFSM();
        animator_fsm.start(this);
        animator_fsm.change(AnimatorFSMStandState.STATE_NAME);
        InvokeRepeating("reviveMp", 5f, 5f);
        InvokeRepeating("reviveEnergy", EnergyConfigData.getInstance().getRaw().Recover.Time, EnergyConfigData.getInstance().getRaw().Recover.Time);
    }

    public override void modifyX()
    {
        base.modifyX();
    }

    public override void damage(BaseController attacker, int dmg, bool need_stop_skill = false)
    {
        // Outside the block state, the hit applies in full and the HUD is refreshed.
        if (animator_fsm.current_state_name != AnimatorFSMBlockState.STATE_NAME)
        {
            base.damage(attacker, dmg);
            updateHpAndMp();
            showInjuredEffect(Random.Range(0, 1));
        }
        else
        {
            // In block, any remaining block points turn the hit into zero. CurBlock 3 with dmg 50
            // passes 0, while CurBlock 0 passes the full 50; base.damage runs either way.
            if (attr.CurBlock > 0)
            {
                dmg = 0;
            }

            base.damage(attacker, dmg);
            // The argument is true when the attacker stands to the left of the hero.
            showBlockEffect(attacker.cachedTransform.localPosition.x < cachedTransform.localPosition.x);
            if (HpPanel.instance != null)
            {
                HpPanel.instance.updateOwnerBlock(attr.CurBlock, attr.MaxBlock);
            }
        }
    }

    public override void dead()
    {
        base.dead();
    }

    public override bool canBeAttacked()
    {
        // realtimeSinceStartup ignores Time.timeScale, so the protection window counts real
        // seconds.
        if (Time.realtimeSinceStartup < revive_end_time)
        {
            return false;
        }
        
        if (animator_fsm.current_state_name == AnimatorFSMRollState.STATE_NAME)
        {
            return false;
        }
        
        // Once the window has passed it is cleared, so later checks skip it.
        revive_end_time = 0f;
        return attr.CurHp > 0;
    }

    public void revive()
    {
        attr.CurHp = attr.MaxHp;
        attr.CurMp = attr.MaxMp;
        // Example: a revive at 100 s makes canBeAttacked return false until 105 s.
        revive_end_time = Time.realtimeSinceStartup + 5f;
        updateHpAndMp();
        // stop destroys all state components and clears the names, so stand is entered as a fresh
        // transition rather than refused or treated as a refresh.
        animator_fsm.stop();
        animator_fsm.change(AnimatorFSMStandState.STATE_NAME);
    }

    public override void addHp(int hp)
    {
        base.addHp(hp);
        updateHpAndMp();
    }
    
    public override void addMp(int mp)
    {
        base.addMp(mp);
        updateHpAndMp();
    }

    public override void updateHpAndMp()
    {
        if (HpPanel.instance != null)
        {
            // The ratios are computed as floats, e.g. 80 of 200 hp gives 0.4.
            HpPanel.instance.updateOwnerHp((float)attr.CurHp / attr.MaxHp, (float)attr.CurMp / attr.MaxMp);
        }
    }
}
