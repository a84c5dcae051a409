/*
 * Save record that GameDataManager writes as XML. key holds the device id, and Load accepts a file
 * only when it matches.
 */
using System;

public class GameData
{
	public string key;

	public float version = 0.001f;

	public string code = string.Empty;

	public PlayerInfo mHeroInfo = new PlayerInfo();

	public int gold;

	public DateTime saveTime;

	public int music = 1;

	public int soundEffect = 1;

	public bool hasGuideFlag = true;

	public int unlocked_area_flag = 1;

	public GameData()
	{
		this.gold = 0;
	}
}
