using System;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class MonsterTests
{
	readonly ITestOutputHelper output;
	public MonsterTests(ITestOutputHelper output) { this.output = output; }

	static BaseController Hero { get { return Game.heroController; } }

	[Fact]
	public void Explore()
	{
		string run = Device.NewPlayerInStage();
		GamePlayerManager.getInstance().CurPlayer.mIsceneID = 1003;
		GameDataManager.getInstance().Save();
		Device.Start(run);
		Assert.True(Device.Until(() => GameObject.Find(Device.Title) != null), "no title");
		Device.Click(Device.Title + "/Panel/List/1StartGameBtn");
		Assert.True(Device.Until(() => Game.hero != null && GameObject.Find("stage") != null, 600), "no stage");
		var g = MonsterConfigData.getInstance().getMonsterGroupById(SceneCore.instance.scene_monster_group.MonsterGroupId);
		Console.WriteLine("scene " + SceneCore.instance.scene.Id + " group " + g.Id);
		foreach (var w in g.MonsterWave) foreach (var l in w.MonsterList) Console.WriteLine(" wave " + w.WaveId + " " + l.MonsterId + " model " + MonsterConfigData.getInstance().getMonsterInfoByID(l.MonsterId).Model + " " + (Resources.Load("monster/" + MonsterConfigData.getInstance().getMonsterInfoByID(l.MonsterId).Model) != null));
		for (int i = 0; i < 40; i++) {
			Engine.Run(15); if (i < 4) foreach (var mm in SceneCore.instance.GetComponentsInChildren<MonsterController>()) {}
			string s = "t=" + Time.time.ToString("F1") + " hero " + Hero.animator_fsm.current_state_name + " hp " + Hero.attr.CurHp + " x " + Hero.cachedTransform.localPosition.x.ToString("F1");
			foreach (BaseController m in SceneCore.instance.monsters) s += " | m " + ((MonsterInfo)m.attr).monsterId + " " + m.animator_fsm.current_state_name + " hp " + m.attr.CurHp + " x " + m.cachedTransform.localPosition.x.ToString("F1") + "," + m.cachedTransform.localPosition.y.ToString("F1");
			Console.WriteLine(s);
		}
	}
}
