/*
 * Keeps one GameData per process and stores it as XML in persistentDataPath/gamedb.dat. Save first
 * resets the daily task lists if the day changed, then copies the current player into the record,
 * stamps saveTime and writes the file. Load accepts a file only when its key matches this device's
 * id. It then rebuilds the player, item and task managers from that file.
 */
using System;
using UnityEngine;

public class GameDataManager
{
	protected static GameDataManager instance;

	public GameData gameData;

	public bool hasSaved;

	private string dataFileName = "gamedb.dat";

	private XmlSaver xs = new XmlSaver();

	public GameDataManager()
	{
		this.gameData = new GameData();
		// The device id becomes the key that Load checks against the file.
		this.gameData.key = SystemInfo.deviceUniqueIdentifier;
	}

	public static GameDataManager getInstance()
	{
		if (GameDataManager.instance == null)
		{
			GameDataManager.instance = new GameDataManager();
		}
		return GameDataManager.instance;
	}

	public void Refresh()
	{
		DateTime now = DateTime.Now;
		// Only the day and month of the last save are compared. The default saveTime is 1 January
		// of year 1, so a first Save on any other date clears the lists.
		if (now.Day != this.gameData.saveTime.Day || now.Month != this.gameData.saveTime.Month)
		{
			GameTaskManager.getInstance().mShopBuyLimitList.Clear();
			GameTaskManager.getInstance().mDailyList.Clear();
			GameTaskManager.getInstance().dailyHistories.Clear();
			GameTaskManager.getInstance().initialize();
		}
	}

	public void Save()
	{
		// This must run before saveTime is overwritten, or the day check would always see today.
		// Save also needs CurPlayer to be set.
		this.Refresh();
		this.gameData.gold = GamePlayerManager.getInstance().CurPlayer.mGold;
		this.gameData.mHeroInfo = GamePlayerManager.getInstance().CurPlayer;
		this.gameData.saveTime = DateTime.Now;
		string path = GameDataManager.GetDataPath() + "/" + this.dataFileName;
		string data = this.xs.SerializeObject(this.gameData, typeof(GameData));
		this.xs.CreateXML(path, data);
	}

	public void Load()
	{
		string path = GameDataManager.GetDataPath() + "/" + this.dataFileName;
		Debug.Log("load gamedb:" + path);
		if (this.xs.hasFile(path))
		{
			string xml = this.xs.LoadXML(path);
			GameData loaded = this.xs.DeserializeObject(xml, typeof(GameData)) as GameData;
			// A file from another device is ignored; daily tasks are initialised as for a new player.
			if (loaded.key == this.gameData.key)
			{
				this.gameData = loaded;
				GamePlayerManager.getInstance().addPlayer(this.gameData.mHeroInfo);
				GamePlayerManager.getInstance().CurPlayer.signList = this.gameData.mHeroInfo.signList;
				GamePlayerManager.getInstance().CurPlayer.SignInDayTime = this.gameData.mHeroInfo.SignInDayTime;
				GamePlayerManager.getInstance().CurPlayer.wekCrd = this.gameData.mHeroInfo.wekCrd;
				DateTime now = DateTime.Now;
				// On a new day the loaded task lists are cleared and energy is refilled to the
				// configured maximum, before the managers below take over this data.
				if (now.Day != this.gameData.saveTime.Day || now.Month != this.gameData.saveTime.Month)
				{
					this.gameData.mHeroInfo.taskManager.mShopBuyLimitList.Clear();
					this.gameData.mHeroInfo.taskManager.mDailyList.Clear();
					this.gameData.mHeroInfo.taskManager.dailyHistories.Clear();
					GamePlayerManager.getInstance().CurPlayer.energy = EnergyConfigData.getInstance().getRaw().Base.Max;
				}
				// The item and task singletons are replaced by the saved instances, and then the
				// tasks are initialised.
				GameItemManager.Init(this.gameData.mHeroInfo.ItemManager);
				GameTaskManager.Init(this.gameData.mHeroInfo.taskManager);
				GameTaskManager.getInstance().initialize();
				this.hasSaved = true;
			}
			else
			{
				GameTaskManager.getInstance().initialize();
				this.hasSaved = false;
			}
		}
		else
		{
			// With no file, hasSaved keeps its current value and the task defaults apply.
			GameTaskManager.getInstance().initialize();
		}
	}

	private static string GetDataPath()
	{
		return Application.persistentDataPath;
	}
}
