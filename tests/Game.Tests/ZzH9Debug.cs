using System;
using UnityEngine;
using Xunit;
public class ZzH9Debug
{
	[Fact]
	public void Dbg()
	{
		string run = Device.NewPlayerInStage();
		GamePlayerManager.getInstance().CurPlayer.mIsceneID = 1003;
		GameDataManager.getInstance().Save();
		Device.Start(run);
		Console.WriteLine("DBG model=" + MonsterConfigData.getInstance().getMonsterInfoByID(201)?.Model + " load=" + (Resources.Load("monster/201") != null) + " dp=" + Application.dataPath);
		Assert.True(Device.Until(() => GameObject.Find(Device.Title) != null), "no title");
		Console.WriteLine("DBG model=" + MonsterConfigData.getInstance().getMonsterInfoByID(201)?.Model + " load=" + (Resources.Load("monster/201") != null) + " dp=" + Application.dataPath);
		Device.Click(Device.Title + "/Panel/List/1StartGameBtn");
		Device.Until(() => { Console.WriteLine("DBG tick load=" + (Resources.Load("monster/201") != null)); return Game.hero != null && GameObject.Find("stage") != null; }, 600);
		for (int i = 0; i < 60; i++) { Console.WriteLine("DBG f" + i + " load=" + (Resources.Load("monster/203") != null) + " mons=" + SceneCore.land_root.GetComponentsInChildren<MonsterController>().Length); Engine.Tick(); }
	}
}
