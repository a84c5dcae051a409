/*
 * Holds every added player and which one is current; both forms of addPlayer make the new player
 * current.
 */
using System.Collections.Generic;

public class GamePlayerManager
{
	private static GamePlayerManager instance;

	private List<PlayerInfo> mPlayerList = new List<PlayerInfo>();

	private PlayerInfo curPlayer;

	public static GamePlayerManager getInstance()
	{
		if (GamePlayerManager.instance == null)
		{
			GamePlayerManager.instance = new GamePlayerManager();
		}
		return GamePlayerManager.instance;
	}

	public PlayerInfo CurPlayer
	{
		get
		{
			return this.curPlayer;
		}
	}

	public void addPlayer(int sex, string name)
	{
		// New players start with 100000 gold, 100 mPriceRmb and full energy.
		this.curPlayer = new PlayerInfo
		{
			mSname = name,
			mIsex = sex,
			mGold = 100000,
			mPriceRmb = 100
		};
		this.curPlayer.energy = EnergyConfigData.getInstance().getRaw().Base.Max;
		this.mPlayerList.Add(this.curPlayer);
	}

	public void addPlayer(PlayerInfo player)
	{
		this.curPlayer = player;
		this.mPlayerList.Add(player);
	}

	public void selectPlayerByIndex(int index)
	{
		// The index must lie within the list, or the indexer throws.
		this.curPlayer = this.mPlayerList[index];
	}
}
