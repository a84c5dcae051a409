/*
 * Applies a projectile skill's on-hit effect as a Unity component. init reads its settings from
 * dictParams, may spawn a visual effect, then calls hit on a passed target and, when range is
 * non-zero, hit_again on the attackable targets inside that box. hit computes damage from the
 * attacker's skill-level config and both sides' attributes, and scales it by crit, percent and a
 * child-skill bonus. For monsters it picks a reaction from a defense-type table, then calls
 * target.damage and drives the target's animator state machine through blackboard keys. Depending
 * on the path, init destroys the object itself or leaves that to Update; OnDestroy then
 * unregisters it from elem_handler.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Schemas;


/// <summary>
/// 飞行物技能对象的受击效果
/// </summary>
public class SpriteHitEffectAction : BaseSpriteAction {
	public int disappear_type = 0;
	/// <summary>
	/// 资源ID
	/// </summary>
	public string res_id = string.Empty;
	
	/// <summary>
	/// 音效
	/// </summary>
	public string sound = string.Empty;
	
	
	/// <summary>
	/// 在自己头上播放
	/// true:自己头上 , false:对方头上
	/// </summary>
	public bool hit_on_target = false;
	
	/// <summary>
	/// 伤害区域
	/// </summary>
	public Vector2 range = Vector2.zero;
	
	/// <summary>
	/// 受击效果
	/// </summary>
	public bool hit_effect = false;
	
	/// <summary>
	/// 击退/击飞距离
	/// </summary>
	public float move_backward = 0f;
	
	/// <summary>
	/// 击退/击飞时间
	/// </summary>
	public float move_backward_duration = 0f;
	
	/// <summary>
	/// 浮空效果
	/// </summary>
	public bool float_effect = false;
	
	/// <summary>
	/// 浮空速度
	/// </summary>
	public float float_speed = 0;
	
	/// <summary>
	/// 浮空角度
	/// </summary>
	public float float_angle = 0;
	
	/// <summary>
	/// 浮空加速度
	/// </summary>
	public float float_g = 0;
	/// <summary>
	/// 触发特效ID
	/// </summary>
	public string trigger_effect_ids = string.Empty;
	
	/// <summary>
	/// buff
	/// </summary>
	public int buff_on_target = 0;
	
	/// <summary>
	/// 震屏效果
	/// shake_time == 震屏效果的持续时间
	/// shake_amount == 震屏效果的Amount
	/// </summary>
	public float shake_time = 0f;
	/// <summary>
	/// Kept only when dictParams has no shake_amount key; the shake also needs shake_time above
	/// zero.
	/// </summary>
	public float shake_amount = 0.15f;
	/// <summary>
	/// 卡顿效果
	/// pause_time_scale == 卡顿效果的时间缩放
	/// pause_time_duration == 卡顿效果的持续时间
	/// </summary>
	public float pause_time_scale  = 0;
	/// <summary>
	/// Hit-stop runs in hit only when this is above zero and PauseAction.canPrepare() allows it;
	/// pause_time_scale is passed unchanged, so a positive duration with the default scale of 0
	/// gives a scale of 0.
	/// </summary>
	public float pause_time_duration = 0f;
	
	protected bool has_paused = false;
	
	void Start() {
	}
	
	/// <summary>
	/// Does nothing while ChangeSceneAction.instance is null and keeps the object while it is a
	/// direct child of cntl's transform; otherwise it destroys it. This is what ends the object on
	/// init's path where hit_on_target is false, since that path never destroys it.
	/// </summary>
	void Update() {
		if (ChangeSceneAction.instance == null) {
			return;
		}
		if (transform.parent == cntl.transform) {
			return;
		}
		GameObject.Destroy(gameObject);
	}
	
	/// <summary>
	/// Removes this action from elem_handler on every destruction, whether triggered by init, by
	/// Update or from elsewhere.
	/// </summary>
	void OnDestroy() {
		elem_handler.removeAction(this, false);
	}
	
	/// <summary>
	/// Applies one hit in a fixed order: shake and hit-stop, damage from config, block deduction,
	/// child-skill scaling, reaction choice, target.damage, animator reaction, then sound. The bati
	/// and locked-player returns skip the reaction and the sound but not the damage.
	/// </summary>
	void hit(BaseController target) {
		if (ShakeCamera.canPrepare() && shake_time > 0f) {
			ShakeCamera.prepare();
			ShakeCamera.instance.shakeTime = shake_time;
			ShakeCamera.instance.shakeAmount = shake_amount;
			ShakeCamera.instance.enable();
		}
		if (pause_time_duration > 0f && PauseAction.canPrepare()) {
			PauseAction.prepare();
			PauseAction.instance.time = pause_time_duration;
			PauseAction.instance.scale = pause_time_scale;
			PauseAction.instance.enable();
		}
		
		// Required key: the cast throws unless dictParams holds a bool under trigger_dir_toleft.
		// It sets the sign of knockback and which way launch angles are mirrored.
		bool hit_on_left = (bool)dictParams["trigger_dir_toleft"];
		// 受击受伤部分处理
		int damage = 0;
		bool is_magic = false;
		float percent = 1.0f;
		int shield_value = 0;
		// With no attacker attributes, damage stays 0, percent stays 1 and shield_value stays 0,
		// yet the reaction below still runs.
		if (cntl.attr != null) {
			var seq_action = elem_handler.seq.manual_seq;
			int attackValue = 0;
			// Without a manual sequence attackValue stays 0, so the formulas below give
			// CeilToInt(0 * 0.25) = 0 damage.
			if (seq_action != null) {
				SkillConfigSkillsSkillGroupSkillLv skill_lv_config = SkillDataConfig.getInstance().findSkillConfigSkillsSkillGroupSkillLv(seq_action.skilld_config_id, seq_action.skill_lv);
				// Each value entry overwrites attackValue and percent in turn, so the last atk or
				// magatk entry decides them, and any single magatk entry makes the hit magic for
				// good.
				for (int i = 0; i < skill_lv_config.Attribute.Length; i++) {
					switch (skill_lv_config.Attribute[i].CountType.ChangeAttr) {
						case "hp":
							// 伤害
							for (int j=0; j<skill_lv_config.Attribute[i].Value.Length; j++) {
								switch (skill_lv_config.Attribute[i].Value[j].AttrAddType) {
									case "atk":
										attackValue = cntl.attr.PhyAtk;
										// 数值修正值
										int attr_base_value = 0;
										// A percent wins over a base value: AttrAddPercent 130
										// gives percent 1.3 and leaves attr_base_value at 0.
										// BaseValue is read only when no percent is given.
										if (skill_lv_config.Attribute[i].Value[j].AttrAddPercentSpecified) {
											percent = skill_lv_config.Attribute[i].Value[j].AttrAddPercent / 100f;
										} else if (skill_lv_config.Attribute[i].Value[j].BaseValueSpecified) {
											attr_base_value = skill_lv_config.Attribute[i].Value[j].BaseValue;
										}
										// The over-time buff is added only when PerSecond is set.
										// For example PerSecond 500 and Time 3000 give elapse 0.5
										// and duration 3. Its hp is the negated base value, which
										// is 0 when the entry uses a percent.
										if (skill_lv_config.Attribute[i].CountType.PerSecondSpecified) {
											ChangeHpBuf buf = target.gameObject.AddComponent<ChangeHpBuf>();
											buf.elapse = skill_lv_config.Attribute[i].CountType.PerSecond / 1000f;
											buf.duration = skill_lv_config.Attribute[i].CountType.Time / 1000f;
											buf.hp = -attr_base_value;
											buf.cntl = target;
											buf.enable();
										}
										break;
									case "movespeed":
										int attr_base_value2 = 0;
										if (skill_lv_config.Attribute[i].Value[j].AttrAddPercentSpecified) {
											// The percent applies to the attacker's own MoveSpeed
											// and is rounded up: MoveSpeed 60 with AttrAddPercent
											// -25 gives CeilToInt(-15) = -15.
											attr_base_value2 = Mathf.CeilToInt(cntl.attr.MoveSpeed * (float)skill_lv_config.Attribute[i].Value[j].AttrAddPercent / 100f);
										} else if (skill_lv_config.Attribute[i].Value[j].BaseValueSpecified) {
											attr_base_value2 = skill_lv_config.Attribute[i].Value[j].BaseValue;
										}
										// The speed buff is created only when PerSecond is set,
										// though only Time is read, for its duration.
										if (skill_lv_config.Attribute[i].CountType.PerSecondSpecified) {
											ChangeMoveSpeedBuf buf = target.gameObject.AddComponent<ChangeMoveSpeedBuf>();
											buf.duration = skill_lv_config.Attribute[i].CountType.Time / 1000f;
											buf.moveSpeed = attr_base_value2;
											buf.cntl = target;
											buf.enable();
										}
										break;
									// Same as atk but reads MagAtk, and it marks the hit as magic
									// so the target's MagDef is used below.
									case "magatk":
										attackValue = cntl.attr.MagAtk;
										// 数值修正值
										int attr_base_value3 = 0;
										if (skill_lv_config.Attribute[i].Value[j].AttrAddPercentSpecified) {
											percent = skill_lv_config.Attribute[i].Value[j].AttrAddPercent / 100f;
										} else if (skill_lv_config.Attribute[i].Value[j].BaseValueSpecified) {
											attr_base_value3 = skill_lv_config.Attribute[i].Value[j].BaseValue;
										}
										if (skill_lv_config.Attribute[i].CountType.PerSecondSpecified) {
											ChangeHpBuf buf = target.gameObject.AddComponent<ChangeHpBuf>();
											buf.elapse = skill_lv_config.Attribute[i].CountType.PerSecond / 1000f;
											buf.duration = skill_lv_config.Attribute[i].CountType.Time / 1000f;
											buf.hp = -attr_base_value3;
											buf.cntl = target;
											buf.enable();
										}
										is_magic = true;
										break;
								}
							}
							break;
						// Block rows only sum their specified BaseValues into shield_value;
						// percents are ignored here.
						case "block":
							// 格挡值
							for (int j=0; j<skill_lv_config.Attribute[i].Value.Length; j++) {
								if (skill_lv_config.Attribute[i].Value[j].BaseValueSpecified) {
									shield_value += skill_lv_config.Attribute[i].Value[j].BaseValue;
								}
							}
							break;
					}
				}
			}
			// Attack 100 against defense 40 gives 100 - FloorToInt(30) = 70. Attack 30 against
			// defense 40 takes the else case, CeilToInt(7.5) = 8. Without target attributes,
			// damage stays 0.
			if (target.attr != null) {
				if (is_magic) {
					// 根据攻击者的攻击和受害者的防御计算受伤值
					if (attackValue > target.attr.MagDef) {
						damage = attackValue - Mathf.FloorToInt(0.75f * target.attr.MagDef);
					} else {
						damage = Mathf.CeilToInt(attackValue * 0.25f);
					}
				} else {
					// 根据攻击者的攻击和受害者的防御计算受伤值
					if (attackValue > target.attr.PhyDef) {
						damage = attackValue - Mathf.FloorToInt(0.75f * target.attr.PhyDef);
					} else {
						damage = Mathf.CeilToInt(attackValue * 0.25f);
					}
				}
				// 暴击计算
				if (UnityEngine.Random.Range(0,100) < cntl.attr.CritPercent) {
					damage = Mathf.CeilToInt(damage * (float)cntl.attr.CritDamagePercent / 100f);
				}
			}
		}
		// 加成计算
		damage = Mathf.CeilToInt(damage * percent);
		if (target.animator_fsm.current_state_name == AnimatorFSMBlockState.STATE_NAME) {
			// Block points are only taken away while the target is blocking. Players use them
			// further down, where a blocking target is only hurt at 0.
			target.attr.CurBlock -= shield_value;
		}
		// Finds the child skill whose Spirit, as a string, equals current_skill_id and scales
		// damage by its AttributeAdd percent: 137 at 150 becomes CeilToInt(205.5) = 206. With no
		// match, damage is unchanged.
		if (elem_handler.seq.manual_seq != null && elem_handler.seq.manual_seq.skill != null) 
		{
			var kidSkill = System.Array.Find(elem_handler.seq.manual_seq.skill.KidSkill, obj=>obj.Spirit.ToString() == elem_handler.seq.manual_seq.current_skill_id);
			if (kidSkill != null) 
			{
				damage = Mathf.CeilToInt(damage * (float)kidSkill.AttributeAdd / 100f);
			}
		}
		bool is_float = false;
		DefTypeConfigDefType cur_def_type = null;
		// The starting reaction index is 1 by default, 2 when move_backward is non-zero and 3 when
		// float_effect is set, matching the 硬直, 击退 and 浮空 branches below. float_effect wins when
		// both are set.
		int cur_def_type_index = 1;
		if (float_effect) {
			cur_def_type_index = 3;
		} else if (move_backward != 0) {
			cur_def_type_index = 2;
		}
		
		// The GetType equality matches MonsterController exactly, not subclasses. Only such
		// monsters with a configured DefType can have their reaction replaced; all other targets
		// keep the index chosen above.
		if (target.GetType() == typeof(MonsterController) &&
			target.attr != null &&
			(target.attr as MonsterInfo).monsterConfig.DefTypeSpecified) {
			cur_def_type = MonsterConfigData.getInstance().getDefTypeByID((target.attr as MonsterInfo).monsterConfig.DefType);
			// 当破防状态或死亡状态下，如果命中了浮空类型的技能
			if (target.animator_fsm.current_state_name == MonsterAnimatorFSMFloatState.STATE_NAME ||
				target.animator_fsm.current_state_name == MonsterAnimatorFSMDeadState.STATE_NAME) {
				cur_def_type = MonsterConfigData.getInstance().getDefTypeByID(4); // 强硬怪
			}
			// DefEffect is indexed by reaction index minus one. With DefTimes -1 the reaction is
			// always swapped for DefHurt. Otherwise hurtDefTimes counts hits per reaction, and the
			// swap applies until the count reaches DefTimes; the count then resets and the
			// original reaction goes through. For example, with DefTimes 3 and DefHurt 1 on a
			// float, two hits stagger and the third floats.
			int def_hurt = cur_def_type.DefEffect[cur_def_type_index - 1].DefHurt;
			int def_value = cur_def_type.DefEffect[cur_def_type_index - 1].DefTimes;
			if (def_value != -1) {
				(target as MonsterController).hurtDefTimes[cur_def_type_index - 1]++;
				if ((target as MonsterController).hurtDefTimes[cur_def_type_index - 1] < def_value) {
					cur_def_type_index = def_hurt;
				} else {
					(target as MonsterController).hurtDefTimes[cur_def_type_index - 1] = 0;
				}
			} else {
				cur_def_type_index = def_hurt;
			}
			// A float the monster cannot take falls back to stagger.
			if (cur_def_type_index == 3 && !target.canBeFloatUp()) {
				cur_def_type_index = 1;
			}
		}
		// Only a DefHurt of 0 makes is_float false; other targets always pass true because their
		// index is at least 1.
		is_float = (cur_def_type_index != 0);
		target.damage(cntl, damage, is_float);
		// 目标处于霸体状态时
		if(target.bati) return;
		// A locked player gets no hit reaction and only switches to the dead state once CurHp is
		// at or below 0.
		if (target.GetType() == typeof(PlayerController) && target.locked > 0) {
			if (target.attr.CurHp <= 0) {
				target.animator_fsm.change(AnimatorFSMDeadState.STATE_NAME);
			}
			return;
		}
		// Clears the previous hit's knockback keys, so reactions that do not set them, such as
		// stagger or re-entering hurt, read none; hit_on_left is written for every reaction.
		target.animator_fsm.board.remove("move_backward");
		target.animator_fsm.board.remove("move_backward_duration");
		target.animator_fsm.board.add<bool>("hit_on_left", hit_on_left);
		// 改变目标的状态为被技能击中后的动画
		if (target.GetType() == typeof(MonsterController)) {
			// A monster already floating or dead is relaunched with float_speed scaled by
			// SecondFloatDecay and re-enters that state; otherwise it launches at full
			// float_speed. An index of 0 matches none of the three branches, so the monster's
			// state is left alone.
			if (cur_def_type_index == 3) { // 浮空
				if (target.animator_fsm.current_state_name == AnimatorFSMFloatState.STATE_NAME) {
					target.animator_fsm.board.add<float>("float_speed", float_speed * ParamConfig.getInstance().getParamValue("SecondFloatDecay"));
						target.animator_fsm.board.add<float>("float_g", float_g);
						target.animator_fsm.board.add<float>("float_angle", float_angle);
						target.animator_fsm.board.add<int>("atk_skill_id", elem_handler.seq.manual_seq.skilld_config_id);
		                    target.animator_fsm.change(MonsterAnimatorFSMFloatState.STATE_NAME);
					} else if (target.animator_fsm.current_state_name == AnimatorFSMDeadState.STATE_NAME) {
						target.animator_fsm.board.add<float>("float_speed", float_speed * ParamConfig.getInstance().getParamValue("SecondFloatDecay"));
						target.animator_fsm.board.add<float>("float_g", float_g);
						target.animator_fsm.board.add<float>("float_angle", float_angle);
						target.animator_fsm.board.add<int>("atk_skill_id", elem_handler.seq.manual_seq.skilld_config_id);
		                    target.animator_fsm.change(MonsterAnimatorFSMDeadState.STATE_NAME);
					} else {
						target.animator_fsm.board.add<float>("float_speed", float_speed);
						target.animator_fsm.board.add<float>("float_g", float_g);
						target.animator_fsm.board.add<float>("float_angle", float_angle);
						target.animator_fsm.board.add<int>("atk_skill_id", elem_handler.seq.manual_seq.skilld_config_id);
						target.animator_fsm.change(MonsterAnimatorFSMFloatState.STATE_NAME);
					}
				} else if (cur_def_type_index == 2) { // 击退
					// A floating or dead monster is not knocked back; only its current state's
					// pause_end_ticket moves to now plus FloatOnHurtPauseDelay. Any other monster
					// flashes and enters hurt with a signed knockback.
					if (target.animator_fsm.current_state_name == AnimatorFSMFloatState.STATE_NAME) {
						(target.animator_fsm.current() as MonsterAnimatorFSMFloatState).pause_end_ticket = Time.time + ParamConfig.getInstance().getParamValue("FloatOnHurtPauseDelay");
					} else if (target.animator_fsm.current_state_name == AnimatorFSMDeadState.STATE_NAME) {
						(target.animator_fsm.current() as MonsterAnimatorFSMDeadState).pause_end_ticket = Time.time + ParamConfig.getInstance().getParamValue("FloatOnHurtPauseDelay");
					} else {
						// The shake end uses real time, which Time.timeScale does not slow, while
						// the flash end uses scaled Time.time; both are set 0.5 seconds ahead.
						AnimatorFSMBlockState.shake_end_ticket = Time.realtimeSinceStartup + 0.5f;
						var material_cntl = target.gameObject.GetComponent<ToonColorFlash>();
						if(! material_cntl) {
							material_cntl = target.gameObject.AddComponent<ToonColorFlash>();
						}
						material_cntl.end_ticket = Time.time + 0.5f;
						// A hit from the left stores -move_backward and a hit from the right
						// stores +move_backward.
						if(hit_on_left) {
							target.animator_fsm.board.add<float>("move_backward", - move_backward);
						} else {
							target.animator_fsm.board.add<float>("move_backward", move_backward);	
						}
						target.animator_fsm.board.add<float>("move_backward_duration", move_backward_duration);
						target.animator_fsm.change(AnimatorFSMHurtState.STATE_NAME);
					}
				} else if (cur_def_type_index == 1) { // 硬直
					// A stagger on a floating or dead monster likewise only extends the pause;
					// otherwise the monster enters hurt without knockback keys.
					if (target.animator_fsm.current_state_name == AnimatorFSMFloatState.STATE_NAME) {
						(target.animator_fsm.current() as MonsterAnimatorFSMFloatState).pause_end_ticket = Time.time + ParamConfig.getInstance().getParamValue("FloatOnHurtPauseDelay");
					} else if (target.animator_fsm.current_state_name == AnimatorFSMDeadState.STATE_NAME) {
						(target.animator_fsm.current() as MonsterAnimatorFSMDeadState).pause_end_ticket = Time.time + ParamConfig.getInstance().getParamValue("FloatOnHurtPauseDelay");
					} else {
						target.animator_fsm.change(AnimatorFSMHurtState.STATE_NAME);
					}
			}
		} else {
			// 目标处于格挡状态或者目标是不能被浮空的
			if (target.animator_fsm.current_state_name == AnimatorFSMBlockState.STATE_NAME || !target.canBeFloatUp()) {
				if (target.animator_fsm.current_state_name == AnimatorFSMFloatState.STATE_NAME) {
					if (float_effect) {
						target.animator_fsm.board.add<float>("float_speed", float_speed * ParamConfig.getInstance().getParamValue("SecondFloatDecay"));
						target.animator_fsm.board.add<float>("float_g", float_g);
						target.animator_fsm.board.add<float>("float_angle", float_angle);
						target.animator_fsm.board.add<int>("atk_skill_id", elem_handler.seq.manual_seq.skilld_config_id);
						target.animator_fsm.change(MonsterAnimatorFSMFloatState.STATE_NAME);
					} else {
						// float state have another hurt but locked by float_duration
						(target.animator_fsm.current() as MonsterAnimatorFSMFloatState).pause_end_ticket = Time.time + ParamConfig.getInstance().getParamValue("FloatOnHurtPauseDelay");
					}
				} else if (!target.canBeFloatUp()) { // 硬直攻击
					target.animator_fsm.change(AnimatorFSMHurtState.STATE_NAME);
				} else { // 格挡击退
					// A blocking target that can be floated slides back and flashes, but enters
					// hurt only when CurBlock is exactly 0.
					AnimatorFSMBlockState.shake_end_ticket = Time.realtimeSinceStartup + 0.5f;
					var material_cntl = target.gameObject.GetComponent<ToonColorFlash>();
					if(! material_cntl) {
						material_cntl = target.gameObject.AddComponent<ToonColorFlash>();
					}
					material_cntl.end_ticket = Time.time + 0.5f;
					if(hit_on_left) {
						target.animator_fsm.board.add<float>("move_backward", - move_backward);
					} else {
						target.animator_fsm.board.add<float>("move_backward", move_backward);	
					}
					target.animator_fsm.board.add<float>("move_backward_duration", move_backward_duration);
					if (target.attr.CurBlock == 0) {
						target.animator_fsm.change(AnimatorFSMHurtState.STATE_NAME);
					}
				}
			} else if (target.GetType() != typeof(PlayerController) ||
				(target.animator_fsm.current_state_name != AnimatorFSMSkillState.STATE_NAME &&
				target.animator_fsm.current_state_name != AnimatorFSMAirSkillState.STATE_NAME)) {
				if (target.animator_fsm.current_state_name == AnimatorFSMFloatState.STATE_NAME) {
					// Only a MonsterAnimatorFSMFloatState instance is relaunched or paused; other
					// float states get no reaction.
					if (target.animator_fsm.current().GetType() == typeof(MonsterAnimatorFSMFloatState)) {
						if (float_effect) {
							target.animator_fsm.board.add<float>("float_speed", float_speed * ParamConfig.getInstance().getParamValue("SecondFloatDecay"));
							target.animator_fsm.board.add<float>("float_g", float_g);
							target.animator_fsm.board.add<float>("float_angle", float_angle);
							target.animator_fsm.board.add<int>("atk_skill_id", elem_handler.seq.manual_seq.skilld_config_id);
							target.animator_fsm.change(MonsterAnimatorFSMFloatState.STATE_NAME);
						} else {
							// float state have another hurt but locked by float_duration
							(target.animator_fsm.current() as MonsterAnimatorFSMFloatState).pause_end_ticket = Time.time + ParamConfig.getInstance().getParamValue("FloatOnHurtPauseDelay");
						}
					}
				} else if (target.animator_fsm.current_state_name == AnimatorFSMJumpState.STATE_NAME ||
					target.animator_fsm.current_state_name == AnimatorFSMFallState.STATE_NAME ||
					target.animator_fsm.current_state_name == AnimatorFSMDoubleJumpState.STATE_NAME ||
					target.animator_fsm.current_state_name == AnimatorFSMFlyState.STATE_NAME) {
					// Airborne targets (jump, fall, double jump, fly) launch with fixed values
					// instead of this action's settings: speed 8, gravity 20, and angle 70 from
					// the right or 110, mirrored about 90, from the left.
					target.animator_fsm.board.add<float>("float_speed", 8);
	                target.animator_fsm.board.add<float>("float_g", 20);
					if (!hit_on_left) {
						target.animator_fsm.board.add<float>("float_angle", 70);
					} else {
						target.animator_fsm.board.add<float>("float_angle", 110);
					}
					if (elem_handler.seq.manual_seq != null) {
						target.animator_fsm.board.add<int>("atk_skill_id", elem_handler.seq.manual_seq.skilld_config_id);					
					}
	                target.animator_fsm.change(AnimatorFSMFloatState.STATE_NAME);
				} else if (float_effect &&
					target.animator_fsm.current_state_name != AnimatorFSMBlockState.STATE_NAME) {
					// A float hit on a grounded, non-blocking target mirrors the angle for hits
					// from the left: float_angle 60 becomes 120.
					target.animator_fsm.board.add<float>("float_speed", float_speed);
	                target.animator_fsm.board.add<float>("float_g", float_g);
					target.animator_fsm.board.add<float>("float_angle", float_angle);
	                if (!hit_on_left) {
						target.animator_fsm.board.add<float>("float_angle", float_angle);
					} else {
						target.animator_fsm.board.add<float>("float_angle", 180 - float_angle);
					}
					if (elem_handler.seq.manual_seq != null) {
						target.animator_fsm.board.add<int>("atk_skill_id", elem_handler.seq.manual_seq.skilld_config_id);					
					}
	                target.animator_fsm.change(AnimatorFSMFloatState.STATE_NAME);
				} else if (target.animator_fsm.current_state_name != AnimatorFSMHurtState.STATE_NAME) {
					if(!hit_on_left) {
						target.animator_fsm.board.add<float>("move_backward", move_backward);
					} else {
						target.animator_fsm.board.add<float>("move_backward", - move_backward);
					}
					target.animator_fsm.board.add<float>("move_backward_duration", move_backward_duration);
					target.animator_fsm.change(AnimatorFSMHurtState.STATE_NAME);
				} else if (target.animator_fsm.current_state_name == AnimatorFSMHurtState.STATE_NAME) {
					target.animator_fsm.change(AnimatorFSMHurtState.STATE_NAME);
				}
			}
		}
		// The sound plays last, so the bati and locked-player returns also skip it.
		if (! string.IsNullOrEmpty(sound)) {
			SoundManager.getInstance().play(sound, false, false, false, 1f, false); 
		}
	}
	
	/// <summary>
	/// Copies Core.findTargets(cntl) into a list and calls hit on every target that can be attacked
	/// and intersects the box.
	/// </summary>
	void hit_again() {
		// The box is centred on this object with size range; the Vector2 converts to a Vector3
		// with a z size of 0.
		Bounds bounds = new Bounds(transform.position, range);
		List<BaseController> targets = new List<BaseController>(Core.findTargets(cntl));
		for (int i=0; i < targets.Count; i++) {
			BaseController target = targets[i];
			if (! target.canBeAttacked()) {
				continue;
			}
			if (target.isIntersect(bounds)) {
				hit(target);
			}
		}
	}
	

	/// <summary>
	/// Reads settings after base.init, then takes one of three paths based on hit_on_target and
	/// whether dictParams holds a target. It always returns true.
	/// </summary>
	public override bool init() {
		base.init();
		// These keys are cast without a ContainsKey check, so each must be present with this exact
		// type; the optional keys below keep the field defaults when absent.
		disappear_type = (int)dictParams["disappear_type"];
		res_id = (string)dictParams["res_id"];
		hit_on_target = (bool)dictParams["hit_on_target"];
		range = (Vector2)dictParams["range"];
				
		hit_effect = (bool)dictParams["hit_effect"];
		move_backward = (float)dictParams["move_backward"];
		move_backward_duration = (float)dictParams["move_backward_duration"];
		float_effect = (bool)dictParams["float_effect"];
		float_speed = (float)dictParams["float_speed"];
		float_angle = (float)dictParams["float_angle"];
		float_g = (float)dictParams["float_g"];
		trigger_effect_ids = (string)dictParams["trigger_effect_ids"];
		buff_on_target = (int)dictParams["buff_on_target"];
		if(dictParams.ContainsKey("shake_time")) {
			shake_time = (float)dictParams["shake_time"];
		}
		if (dictParams.ContainsKey("shake_amount")) {
			shake_amount = (float)dictParams["shake_amount"];	
		}
		if(dictParams.ContainsKey("pause_time_scale")) {
			pause_time_scale = (float)dictParams["pause_time_scale"];
		}
		if (dictParams.ContainsKey("pause_time_duration")) {
			pause_time_duration = (float)dictParams["pause_time_duration"];	
		}
		
		if (dictParams.ContainsKey("sound")) {
	        sound = (string)dictParams["sound"];
		}
		// Captured here so the load callback places the effect where this object stood when init
		// ran.
		Vector3 cur_position = transform.position;
		if (hit_on_target) {
			// With a target, the single hit runs when the load callback runs, or at once when
			// there is no res_id. The area hit and the destroy request follow the load request
			// directly without waiting for it. The effect is parented to the target and removed
			// after 4 seconds.
			if (dictParams.ContainsKey("target")) {
				if (!string.IsNullOrEmpty(res_id)) {
					ResourceHelper.Instantiate(res_id, res_id, delegate(string name, UnityEngine.Object res) {
						BaseController target = ((Transform)dictParams["target"]).GetComponent<BaseController>();
						GameObject res_obj_inst = ObjPool.Instantiate(res);
						res_obj_inst.transform.parent = target.transform;
						res_obj_inst.transform.localPosition = Vector3.zero;
						res_obj_inst.transform.localScale = Vector3.one;
						res_obj_inst.transform.localEulerAngles = Vector3.zero;
						res_obj_inst.AddComponent<DelayDestroy>().delay = 4f;
						this.hit(target);
					}, false, true, true);
				} else {
					BaseController target = ((Transform)dictParams["target"]).GetComponent<BaseController>();
					this.hit(target);
				}
				if (range != Vector2.zero) {
					this.hit_again();
				}
				GameObject.Destroy(gameObject);
			} else {
				// Without a target, no single hit is made. The effect spawns at cur_position under
				// SceneLoader.effectNode, and the area hit and destruction run inside the callback
				// once it exists, or at once when there is no res_id.
				if (!string.IsNullOrEmpty(res_id)) {
					ResourceHelper.Instantiate(res_id, res_id, delegate(string name, UnityEngine.Object res) {
						GameObject res_obj_inst = ObjPool.Instantiate(res);
						res_obj_inst.transform.parent = SceneLoader.effectNode.transform;
						res_obj_inst.transform.position = cur_position;
						res_obj_inst.transform.localScale = Vector3.one;
						res_obj_inst.transform.localEulerAngles = Vector3.zero;
						res_obj_inst.AddComponent<DelayDestroy>().delay = 4f;
						if (range != Vector2.zero) {
							this.hit_again();
						}
						GameObject.Destroy(gameObject);
					}, false, true, true);
				} else {
					if (range != Vector2.zero) {
						this.hit_again();
					}
					GameObject.Destroy(gameObject);
				}
			}
		} else {
			// When hit_on_target is false, init applies no damage at all. The effect is parented
			// to this object and removed after 2 seconds, and this object stays until Update
			// destroys it.
			if (! string.IsNullOrEmpty(res_id)) {
				ResourceHelper.Instantiate(res_id, res_id, delegate(string name, UnityEngine.Object res) {
					GameObject res_obj_inst = ObjPool.Instantiate(res);
					res_obj_inst.transform.parent = transform;
					res_obj_inst.transform.localPosition = Vector3.zero;
					res_obj_inst.transform.localScale = Vector3.one;
					res_obj_inst.transform.localEulerAngles = Vector3.zero;
					res_obj_inst.AddComponent<DelayDestroy>().delay = 2f;
				}, false, true, true);
			}
		}
		return true;
	}
}
