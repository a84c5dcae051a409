/*
 * A class with a static instance field and an empty constructor; it loads nothing.
 */
using UnityEngine;

//怪物重击技数据配置
public class MonsterSkillConfigData {

	private static MonsterSkillConfigData instance=null;
	public MonsterSkillConfigData ()
	{
	}
}
