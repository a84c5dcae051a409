/*
 * Casts a skill as a SpriteManualSequenceAction on a new child object. enter sends the player to
 * stand when near an NPC, otherwise casts from "param". param is either a numeric skill id or
 * "magic:N", meaning equipped magic slot N counted from 1; an open GuidePanel swaps in a fixed id.
 * Start enables re-entry, so reenter can advance with "next" or retarget the running sequence to
 * another id. While locked the character is held at baseLandY. canChangeTo then allows only
 * air_skill, passing the sequence on the board as "skill_manual".
 */
using UnityEngine;
using Schemas;

public class AnimatorFSMSkillState : AnimatorFSMState
{
	public static string STATE_NAME = "skill";
	
	protected SpriteManualSequenceAction manual_seq;
	
	
	void Start () {
		canReEnter = true;
	}
	// Update is called once per frame
	void Update () {
		if (this_fsm.cntl.locked == 0) {
			// Unlocked: a ground drop of 0.5 or more, for example baseLandY 2 to 1.4, changes to
			// fall.
			float pre_base_land_y = this_fsm.cntl.baseLandY;
			this_fsm.cntl.updateLand();
			if (pre_base_land_y - this_fsm.cntl.baseLandY >= 0.5f) {
				this_fsm.change(AnimatorFSMFallState.STATE_NAME);
				return;
			}
		} else {
			float pre_base_land_y = this_fsm.cntl.baseLandY;
			this_fsm.cntl.updateLand();
			if (pre_base_land_y - this_fsm.cntl.baseLandY >= 0.5f) {
				// Locked: a large drop is undone, and y is pinned to the ground so the skill plays
				// in place.
				this_fsm.cntl.baseLandY = pre_base_land_y;
			}
			this_fsm.cntl.cachedTransform.localPosition = new Vector3(this_fsm.cntl.cachedTransform.localPosition.x, this_fsm.cntl.baseLandY, this_fsm.cntl.cachedTransform.localPosition.z);
		}
		if (processOperator()) {
			return;
		}
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		operate_status = OperatorConfigData.getInstance().getRockStatusByName(STATE_NAME);
		if ((Game.heroController as PlayerController).near_npc) {
			this_fsm.cntl.animator_fsm.change(AnimatorFSMStandState.STATE_NAME);
			return;
		}
		useSkill(fsm.board.get<string>("param"));
	}
	
	public override void reenter ()
	{
		base.reenter ();
		// "next" advances the running sequence; a numeric id retargets it unless it equals the
		// current one.
		if (this_fsm.board.get<string>("param") == "next") {
			if (manual_seq != null) {
				manual_seq.useNext(false);
			}
		} else {
			if (manual_seq != null) {
				if (manual_seq.skilld_config_id == int.Parse(this_fsm.board.get<string>("param"))) {
					return;
				}
				manual_seq.skilld_config_id = int.Parse(this_fsm.board.get<string>("param"));
				SkillConfigSkillsSkillGroupQuality skill1 = SkillDataConfig.getInstance().findSkillConfigSkillsSkillGroupSkillQuality(int.Parse(this_fsm.board.get<string>("param")), 1);
				manual_seq.skill_id_list.Clear();
				manual_seq.skill_id_list.Insert(0, skill1.KidSkill[0].Spirit.ToString());
				manual_seq.useNext(false);
			}
		}
	}
	
	private void useSkill(string skill_id) {
		int quality = 1;
		int lv = 1;
		if (skill_id.StartsWith("magic:")) {
			if (GuidePanel.instance != null) {
				skill_id = "40401";
			} else {
				// "magic:3" gives Substring(6) "3", so slot index 2; an empty slot casts nothing.
				ItemInfo info = GameItemManager.getInstance().getEquipedMagicByIndex(int.Parse(skill_id.Substring(6)) - 1);
				if (info == null) {
					return;
				}
				skill_id = info.EffectId.ToString();
				quality = (int)info.Quality;
				lv = info.lv;
			}
		}
		// quality and lv stay 1 unless taken from the equipped magic item.
		SkillConfigSkillsSkillGroupQuality _skill = SkillDataConfig.getInstance().findSkillConfigSkillsSkillGroupSkillQuality(int.Parse(skill_id), quality);
		
		GameObject seq_go = new GameObject("sprite");
		seq_go.transform.parent = this_fsm.cntl.transform;
		manual_seq = seq_go.AddComponent<SpriteManualSequenceAction>();
		SpriteTemplate sprite_temp = SpriteConfig.findSprite(_skill.KidSkill[0].Spirit.ToString());

		manual_seq.cntl = this_fsm.cntl;
		manual_seq.skilld_config_id = int.Parse(skill_id);
		manual_seq.skill_lv = lv;
		manual_seq.quality = quality;
		manual_seq.skill = _skill;
		manual_seq.enable();
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
	}
	
	public override bool canChangeTo (string next_state)
	{
		if (this_fsm.cntl.locked == 0) {
			return true;
		}
		// Only air_skill may interrupt a locked skill; the sequence is retargeted to param and
		// handed over on the board.
		if (next_state == "air_skill") {
			manual_seq.skilld_config_id = int.Parse(this_fsm.board.get<string>("param"));
			SkillConfigSkillsSkillGroupQuality skill1 = SkillDataConfig.getInstance().findSkillConfigSkillsSkillGroupSkillQuality(int.Parse(this_fsm.board.get<string>("param")), 1);
			manual_seq.skill_id_list.Clear();
			manual_seq.skill_id_list.Insert(0, skill1.KidSkill[0].Spirit.ToString());
			this_fsm.board.add<SpriteManualSequenceAction>("skill_manual", manual_seq);
			return true;
		} else {
			return false;
		}
	}
}
