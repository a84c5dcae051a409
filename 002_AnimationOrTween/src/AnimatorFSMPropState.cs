/*
 * Uses an equipped prop. enter reads a 1-based slot number from the board's "param" and finds the
 * prop equipped on the role in that 0-based slot. It starts the prop's effect skill as a sequence
 * on a new child object, then removes one of the item. If no prop is found but a GuidePanel is
 * open, a fixed skill id is used and nothing is consumed. The state lasts until cntl.locked
 * reaches zero, which also gates every change out.
 */
using UnityEngine;
using System.Collections.Generic;
using Schemas;

public class AnimatorFSMPropState : AnimatorFSMState
{
	public static string STATE_NAME = "prop";
	
	protected SpriteManualSequenceAction manual_seq;
	
	
	void Start () {
		
	}
	// Update is called once per frame
	void Update () {
		if (this_fsm.cntl.locked == 0) {
			this_fsm.change(AnimatorFSMStandState.STATE_NAME);
		}	
	}
	
	public override void enter (FSM fsm)
	{
		base.enter (fsm);
		string prop_idx = fsm.board.get<string>("param");
		
		List<ItemInfo> infos = GameItemManager.getInstance().getItemListByType(BackpackType.Props);
		ItemInfo info = infos.Find(obj=> {
			// A param of "2" matches equipedIndex 1; a non-numeric param makes int.Parse throw.
			return obj.equipedIndex == int.Parse(prop_idx) - 1 && obj.local == LocalType.Role;
		});
		string skill_id_str = string.Empty;
		if (info != null) {
			skill_id_str = info.effectId.ToString();
		} else if (GuidePanel.instance != null) {
			skill_id_str = "50201";
		}
		
		// An empty id starts no skill, and the state then waits for locked to reach zero.
		if (!string.IsNullOrEmpty(skill_id_str)) {
			SkillConfigSkillsSkillGroupQuality _skill = SkillDataConfig.getInstance().findSkillConfigSkillsSkillGroupSkillQuality(int.Parse(skill_id_str), 1);
			
			GameObject seq_go = new GameObject("sprite");
			seq_go.transform.parent = this_fsm.cntl.transform;
			manual_seq = seq_go.AddComponent<SpriteManualSequenceAction>();
			SpriteTemplate sprite_temp = SpriteConfig.findSprite(_skill.KidSkill[0].Spirit.ToString());
			manual_seq.cntl = this_fsm.cntl;
			manual_seq.skilld_config_id = int.Parse(skill_id_str);
			manual_seq.skill = _skill;
			manual_seq.enable();
			if (info != null) {
				GameItemManager.getInstance().deleteItem(info.id, 1);
			}
		}
	}
	
	public override void exit (FSM fsm)
	{
		base.exit (fsm);
	}
	
	public override bool canChangeTo (string next_state)
	{
		return this_fsm.cntl.locked == 0;
	}
}
