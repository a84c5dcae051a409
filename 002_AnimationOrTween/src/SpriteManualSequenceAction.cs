/*
 * Plays a skill as a queue of kid skills, each started as its own SpriteSequenceAction on this
 * GameObject. enable fills skill_id_list from skill.KidSkill and starts the first id. Each later
 * useNext call, allowed only while disableUseNext is false, pays the mana cost for the skill
 * level, may attach timed hp or mp buffs, and starts the sprite sequence found for the next id.
 * Animation actions open and close disableUseNext and can_destroy as their clips play. Update
 * destroys the GameObject once no sequence component is left, which fires cb through OnDestroy,
 * and also applies the short slide that useNext sets for a player.
 */
using UnityEngine;
using System.Collections.Generic;
using Schemas;

public class SpriteManualSequenceAction : MonoBehaviour
{
    public SkillConfigSkillsSkillGroupQuality skill;
    public int skilld_config_id;
    public List<string> skill_id_list = new List<string>();
    /// <summary>
    /// Closed by useNext as soon as it starts a kid skill. Animation actions reopen it in the
    /// middle of their clip.
    /// </summary>
    public bool disableUseNext;
    public bool can_destroy = true;
    public int skill_lv = 1;
    public int quality = 1;
    public string current_skill_id = string.Empty;
    public onFinishCallback cb;

    public BaseController cntl;

    public float overload_g;
    public float overload_speed_y;
    public bool has_set_overload;
    public bool not_update_position;

    // Use this for initialization
    void Start ()
    {
    }
    
    void OnDestroy()
    {
        if ( cb != null ) {
            cb();
        }
    }
    
    /// <summary>
    /// Slide speed along local x in units per second, negative for left. walk_to_speed_time holds
    /// the seconds of slide remaining.
    /// </summary>
    protected float walk_to_speed;
    protected float walk_to_speed_time;
	// Update is called once per frame
	void Update ()
    {
        // Once the last SpriteSequenceAction is gone, the whole object ends and cb runs.
        if (GetComponent<SpriteSequenceAction> () == null)
        {
            Destroy (gameObject);
            return;
        }
        
        if ( walk_to_speed != 0f && walk_to_speed_time > 0 ) {
            // Each frame moves by speed times deltaTime, for example 4 × 0.016 ≈ 0.064 units, over
            // 0.2 s for about 0.8 units in all. A step is skipped when the edge check returns any
            // info for the target point in world space.
            Vector3 targetPos = cntl.transform.localPosition + Vector3.right * walk_to_speed * Time.deltaTime;
            EdgeColliderInfo bound = SceneCore.instance.checkEdgeBoundColliderInfoByBounds( cntl.transform.parent.TransformPoint( targetPos ), cntl.bounds.size );
            if ( bound == null ) {
                cntl.transform.localPosition = targetPos;
                cntl.modifyX();
            }
            walk_to_speed_time -= Time.deltaTime;
            if ( walk_to_speed_time <= 0 ) {
                walk_to_speed = 0;
                walk_to_speed_time = 0;
            }
        }
    }
    
    public void useNext(bool first = false)
    {
        // With an empty queue or a closed window, nothing happens and the queue is left unchanged.
        if (disableUseNext || skill_id_list.Count == 0) {
            return;
        }

        // The window closes before any cost is paid. If mana is short, the whole GameObject is
        // destroyed and the chain ends.
        disableUseNext = true;
        string skillId = skill_id_list[0];
        
        if ( cntl.attr != null ) {
            SkillConfigSkillsSkillGroupSkillLv skillCostByLv = SkillDataConfig.getInstance().findSkillConfigSkillsSkillGroupSkillLv(skilld_config_id, skill_lv);
            SkillConfigSkillsSkillGroupQualityKidSkill curSkill = SkillDataConfig.getInstance().findSkillBySkillConfigIDAndSkillIDAndQuality(skilld_config_id, System.Int32.Parse(skillId), quality);
            if ( skillCostByLv.Consume != null ) {
                for ( int i = 0; i < skillCostByLv.Consume.Length; i++ ) {
                    if ( skillCostByLv.Consume[i].MpSpecified ) {
                        // The Mp cost scales by the kid skill's ConsumeAdd percent and is rounded
                        // up. Mp 30 with ConsumeAdd 150 costs 45, and Mp 25 with 150 costs
                        // ceil(37.5) = 38. Consume entries are paid one at a time, so earlier ones
                        // are already taken when a later one fails.
                        int costMp = Mathf.CeilToInt((float)skillCostByLv.Consume[i].Mp * (float)curSkill.ConsumeAdd / 100f);
                        if ( cntl.attr.CurMp < costMp ) {
                            Destroy(gameObject);
                            return;
                        } else {
                            cntl.attr.CurMp -= costMp;
                            cntl.updateHpAndMp();
                        }
                    }
                }
            }

            if ( skillCostByLv.Attribute != null ) {
                for ( int i = 0; i < skillCostByLv.Attribute.Length; i++ ) {
                    // Only hp or mp attributes with ChangeType 1 and DamageType "3" become timed
                    // buffs. Other attributes are not handled in this loop.
                    if ( skillCostByLv.Attribute[i].CountType.ChangeAttr == "hp" && skillCostByLv.Attribute[i].CountType.ChangeType == 1 && skillCostByLv.Attribute[i].CountType.DamageType == "3" ) {
                        // timer, add hp
                        ChangeHpBuf buf = cntl.gameObject.AddComponent< ChangeHpBuf >();
                        buf.cntl = cntl;
                        buf.hp = skillCostByLv.Attribute[i].Value[0].BaseValue;
                        // PerSecond and Time are in milliseconds. For example, PerSecond 500 and
                        // Time 4000 give a tick of 0.5 s and a duration of 4 s.
                        buf.elapse = skillCostByLv.Attribute[i].CountType.PerSecond / 1000f;
                        buf.duration = skillCostByLv.Attribute[i].CountType.Time / 1000f;
                        buf.enable();
                    } else if ( skillCostByLv.Attribute[i].CountType.ChangeAttr == "mp" && skillCostByLv.Attribute[i].CountType.ChangeType == 1 && skillCostByLv.Attribute[i].CountType.DamageType == "3" ) {
                        // timer, add mp
                        ChangeMpBuf buf = cntl.gameObject.AddComponent< ChangeMpBuf >();
                        buf.cntl = cntl;
                        buf.mp = skillCostByLv.Attribute[i].Value[0].BaseValue;
                        buf.elapse = skillCostByLv.Attribute[i].CountType.PerSecond / 1000f;
                        buf.duration = skillCostByLv.Attribute[i].CountType.Time / 1000f;
                        buf.enable();
                    }
                }
            }
        }
        
        // The id leaves the queue only after its costs have been paid.
        skill_id_list.RemoveAt (0);
        
        this.current_skill_id = skillId;

        // Each kid skill gets a fresh SpriteSequenceAction, and its template is looked up by the
        // id string.
        SpriteSequenceAction seq = gameObject.AddComponent<SpriteSequenceAction>();
        seq.manual_seq = this;
        seq.cntl = cntl;
        seq.template = SpriteConfig.findSprite (skillId);
        seq.enable ();

        // 检查是否需要滑步
        if (!first && seq.cntl.GetType () == typeof(PlayerController)) {
            // The slide applies only to kid skills after the first, and only for a
            // PlayerController. If the stick points the way the player faces, it slides that way
            // at 4 units per second for 0.2 s. If it points the other way, the player turns
            // instead, and a centred stick does nothing.
            if(seq.cntl.left && RocketPad.getInstance ().axis.x < 0) {
                walk_to_speed = -4f;
                walk_to_speed_time = 0.2f;
            }else if ( !seq.cntl.left && RocketPad.getInstance().axis.x > 0 ) {
                walk_to_speed = 4f;
                walk_to_speed_time = 0.2f;
            } else if ( !seq.cntl.left && RocketPad.getInstance().axis.x < 0 ) {
                seq.cntl.turn();
            } else if ( seq.cntl.left && RocketPad.getInstance().axis.x > 0 ) {
                seq.cntl.turn();
            }
        }
    }
    
    /// <summary>
    /// Destroys every sequence component and then the object itself, which fires cb from OnDestroy.
    /// </summary>
    public void forceDestroy ()
    {
        SpriteSequenceAction[] seqs = GetComponents<SpriteSequenceAction> ();
        
        for (int a = 0; a < seqs.Length; ++a)
        {
            Destroy (seqs[a]);
        }
        
        Destroy (gameObject);
    }

    /// <summary>
    /// Ends the track actions and elements of each sequence but leaves this object and the sequence
    /// components in place.
    /// </summary>
    public void forceDestroyTrack()
    {
        SpriteSequenceAction[] seqs = GetComponents<SpriteSequenceAction>();

        for (int a = 0; a < seqs.Length; ++a)
        {
            seqs[a].forceDestroyTrack();
        }
    }

    /// <summary>
    /// Requires skill to be set. Reopens the window, appends each kid skill's Spirit as an id
    /// string, and starts the first with first set, which skips the slide check.
    /// </summary>
    public void enable ()
    {
        disableUseNext = false;
        
        for (int a = 0; a < skill.KidSkill.Length; ++a)
        {
            skill_id_list.Add(skill.KidSkill[a].Spirit.ToString ());
        }
        
        useNext (true);
    }
}
