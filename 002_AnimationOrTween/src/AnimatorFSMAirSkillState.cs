/*
 * Runs an airborne skill. On entry it either takes a SpriteManualSequenceAction handed over on the
 * board under "skill_manual", or builds one from the skill id in "param". Each use is counted per
 * skill id in the static skillCounts. While the sequence exists, Update applies horizontal motion
 * and gravity unless the sequence pins the position, and takes over any gravity or vertical-speed
 * override it sets. With no sequence, Update leaves for stand, fast fall or fall depending on
 * height above baseLandY. canBeReEnter swaps in a new skill or queues the next step, and exit
 * writes both speeds back to the board for the next state.
 */
using UnityEngine;
using System.Collections.Generic;
using Schemas;

public class AnimatorFSMAirSkillState : AnimatorFSMState
{

	public static string STATE_NAME = "air_skill";
    protected SpriteManualSequenceAction manual_seq;
	public float jump_speed_x;
	/// <summary>
	/// Shared by every instance and keyed by skill config id. It is incremented on each entry and
	/// each successful replacement and is not cleared in this class. AnimatorFSMFallState reads it
	/// to enforce per-skill use limits.
	/// </summary>
	public static Dictionary<int, int> skillCounts = new Dictionary<int, int>();
	public float jump_speed_y;
	public float max_jump_speed_x;
	/// <summary>
	/// Only a starting value, since enter and Update reload it from "GAcSpeed" or from a sequence
	/// override.
	/// </summary>
	public float _g = 4;
	public bool auto_use_next;

	protected static Dictionary<int, int> maxSkillCounts = new Dictionary<int, int>();

	// Use this for initialization
	void Start ()
	{
		canReEnter = true;
	
	}

	// Update is called once per frame
	public void Update ()
	{
        // Position and gravity are advanced unless the sequence sets not_update_position to hold
        // the character in place.
        if (manual_seq == null || !manual_seq.not_update_position)
        {
            jump_speed_x = processAirTranslate5(jump_speed_x, jump_speed_y, max_jump_speed_x);
            if (manual_seq == null)
            {
                // With no sequence, gravity is re-read every frame, so a sequence's overload_g
                // does not outlive it.
                _g = ParamConfig.getInstance().getParamValue("GAcSpeed");
            }

            // For example, _g 4 and a 0.02 s smooth delta lower jump_speed_y by 0.08 this frame.
            jump_speed_y -= _g * Time.smoothDeltaTime;
        }

        if (manual_seq != null)
        {
            if (auto_use_next)
            {
                // Carries out the advance that canBeReEnter asked for with "next". The return
                // skips the rest of this frame.
                manual_seq.useNext(false);
                auto_use_next = false;
                return;
            }
            processOperator();
            // manual_seq is checked again because the sequence may no longer exist once
            // processOperator has run.
            if (manual_seq == null)
            {
                return;
            }
            // An override is applied once, then its flag is cleared so later frames keep
            // integrating from it.
            if (manual_seq.has_set_overload)
            {
                _g = manual_seq.overload_g;
                jump_speed_y = manual_seq.overload_speed_y;
                // Repeat uses of skill 10103 lose height geometrically. With SkillUpDecay 0.8 and
                // a count of 2, the override speed is multiplied by 0.64.
                if (manual_seq.skilld_config_id == 10103 && skillCounts.ContainsKey(10103) && skillCounts[10103] > 1)
                {
                    jump_speed_y *= Mathf.Pow(ParamConfig.getInstance().getParamValue("SkillUpDecay"), skillCounts[10103]);
                }
                manual_seq.has_set_overload = false;
            }

            // Re-entry is allowed only while the sequence still has queued skill ids.
            if (manual_seq.skill_id_list.Count == 0)
            {
                canReEnter = false;
            }
            else
            {
                canReEnter = true;
            }
        }
        else if (Mathf.Abs(this_fsm.cntl.cachedTransform.localPosition.y - this_fsm.cntl.baseLandY) <= 0.05f)
        {
            this_fsm.cntl.animator.SetBool("fall", false);
            this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x, this_fsm.cntl.baseLandY, this_fsm.cntl.cachedTransform.localPosition.z);
            this_fsm.change(AnimatorFSMStandState.STATE_NAME);
        }
        else
        {
            // Below the FastFallLimitHeight band it goes straight to fast fall, otherwise to
            // normal fall. Both carry the horizontal speed over in "speed".
            if (this_fsm.cntl.cachedTransform.localPosition.y <= this_fsm.cntl.baseLandY + ParamConfig.getInstance().getParamValue("FastFallLimitHeight"))
            {
                this_fsm.board.add<float>("speed", jump_speed_x);
                this_fsm.change(AnimatorFSMFastFallState.STATE_NAME);
            }
            else
            {
                this_fsm.board.add<float>("speed", jump_speed_x);
                this_fsm.change(AnimatorFSMFallState.STATE_NAME);
            }
        }
	}



    
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		this_fsm.board.add("speed",0.0f);
        // Turns the character to face a stick pushed past the 0.35 dead zone.
        if (RocketPad.getInstance().axis.x < -0.35f && this_fsm.cntl.left == false)
        {
            this_fsm.cntl.turn();
        }
        else if (RocketPad.getInstance().axis.x > 0.35f && this_fsm.cntl.left == true)
        {
            this_fsm.cntl.turn();
        }
		operate_status = OperatorConfigData.getInstance ().getRockStatusByName (STATE_NAME);
		this_fsm.cntl.animator.SetBool ("fall", true);

        manual_seq = fsm.board.get<SpriteManualSequenceAction>("skill_manual");
        // All three speeds are zeroed first. The early returns below skip loading "speed_y" and
        // "GAcSpeed", so those exits leave the character with zero speed.
        max_jump_speed_x = 0;
        jump_speed_x = 0;
        jump_speed_y = 0;
        if (manual_seq == null)
        {
			string param = fsm.board.get<string> ("param");
			// "next" with no handed-over sequence has nothing to build.
			if (param == "next") {
				return;
			}
			// "magic:N" maps to equipped magic index N-1, so "magic:2" reads index 1. That item's
			// EffectId then becomes the skill id, and an empty slot aborts entry.
			if (param.StartsWith ("magic:")) {
				ItemInfo itemInfo = GameItemManager.getInstance().getEquipedMagicByIndex(int.Parse(param.Substring(6)) - 1);
				if (itemInfo == null) {
					return;
				}
				param = itemInfo.EffectId.ToString ();
			}
            // Looks up quality 1 of the skill, and the first kid skill's Spirit gives the sprite
            // id.
            SkillConfigSkillsSkillGroupQuality skilldData = SkillDataConfig.getInstance().findSkillConfigSkillsSkillGroupSkillQuality(int.Parse(param), 1);
                    GameObject manual_obj = new GameObject("sprite");
                    manual_obj.transform.parent = this_fsm.cntl.transform;
					manual_seq = manual_obj.AddComponent<SpriteManualSequenceAction> ();
					int spriteId = skilldData.KidSkill [0].Spirit;
					SpriteTemplate st = SpriteConfig.findSprite (spriteId.ToString());
					manual_seq.cntl = this_fsm.cntl;
					manual_seq.skilld_config_id = int.Parse (param);
					manual_seq.skill = skilldData;
					manual_seq.enable();

                    if (skillCounts.ContainsKey(manual_seq.skilld_config_id))
                    {
                        skillCounts[manual_seq.skilld_config_id]++;
                    }
                    else
                    {
                        skillCounts.Add(manual_seq.skilld_config_id, 1);
                    }


        }
        else
        {
            // Removed from the board so a later entry will not pick up the same sequence again.
            fsm.board.remove("skill_manual");
			manual_seq.useNext(false);

        }
		jump_speed_y = this_fsm.board.get<float>("speed_y");
        
        _g = ParamConfig.getInstance().getParamValue("GAcSpeed");
    }

    /// <summary>
    /// Re-entry restarts from rest. enter is not rerun, so speed_y and _g are not reloaded here.
    /// </summary>
    public override void reenter()
    {
        base.reenter();
        max_jump_speed_x = 0;
        jump_speed_x = 0;
        jump_speed_y = 0;
    }

	public override void exit (FSM fsm)
	{
		base.exit (fsm);
        this_fsm.board.add<float>("speed", jump_speed_x);
        this_fsm.board.add<float>("speed_y", jump_speed_y);
		this_fsm.cntl.animator.SetBool ("fall", false);
		// Layer 2 weight is cleared on exit even though enter does not set it.
		this_fsm.cntl.animator.SetLayerWeight (2, 0);
	}

    /// <summary>
    /// Decides whether the state may be re-entered while running. manual_seq must be non-null here,
    /// since it is dereferenced. A repeated "10104" is treated as "next". Another skill is refused
    /// if it is the current skill, if the sequence can't be destroyed, or if its limit is reached.
    /// On success the running sequence is rewired in place and its use is counted.
    /// </summary>
    public override bool canBeReEnter()
    {
		string param = this_fsm.board.get<string>("param");
		if (param == "10104" && manual_seq.skilld_config_id == 10104) {
			param = "next";
		}
		if (param != "next") {
			// A "magic:N" param is resolved through equipped magic slot N, as on entry; an empty
			// slot refuses the replacement.
			if (param.StartsWith ("magic:")) {
				ItemInfo itemInfo = GameItemManager.getInstance().getEquipedMagicByIndex(int.Parse(param.Substring(6)) - 1);
				if (itemInfo == null) {
					return false;
				}
				param = itemInfo.EffectId.ToString ();
			}
			if (manual_seq.skilld_config_id == int.Parse (param)) {
				return false;
			}
            if (manual_seq.can_destroy == false)
            {
                return false;
            }
			// The limit is read using the skill id string as the parameter name. For example,
			// limit 2 with a stored count of 2 refuses the skill, and a limit of 0 or less means
			// no limit.
			int limitValue = (int)ParamConfig.getInstance().getParamValue(param);
			if (limitValue > 0) {
				int count = 0;
				skillCounts.TryGetValue(int.Parse(param), out count);
				if (count >= limitValue) {
					return false;
				}
			}
			manual_seq.skilld_config_id = int.Parse (param);
			SkillConfigSkillsSkillGroupQuality skilldData = SkillDataConfig.getInstance().findSkillConfigSkillsSkillGroupSkillQuality(int.Parse(param), 1);
			// The queue is rebuilt from every kid skill's Spirit id before the current track is
			// forced to end and the next one starts.
			manual_seq.skill_id_list.Clear ();
			for (int i = 0; i < skilldData.KidSkill.Length; i++) {
				manual_seq.skill_id_list.Add (skilldData.KidSkill [i].Spirit.ToString ());
			}
			manual_seq.disableUseNext = false;
			manual_seq.forceDestroyTrack ();
			manual_seq.useNext (false);
			if (skillCounts.ContainsKey (manual_seq.skilld_config_id)) {
				skillCounts [manual_seq.skilld_config_id]++;
			} else {
				skillCounts.Add (manual_seq.skilld_config_id, 1);
			}
			return true;
		} else {
			// Advancing is deferred to the next Update through auto_use_next.
			auto_use_next = true;
			return true;
		}
    }

    public override bool canChangeTo(string next_state)
    {
		// Blocked while the controller is locked. Changing to this same state is also refused
		// here, because re-entry goes through canBeReEnter.
		if (this_fsm.cntl.locked > 0 || next_state == STATE_NAME) {
            return false;
        }
        return true;
    }

}
