/*
 * Static state shared across scenes: the hero and its controller, hero data, skill key maps and a
 * time scale. Loading and saving are handed to GameDataManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class Game
{
	public static GameObject hero = null;

	public static BaseController heroController = null;

	public static HeroData heroData = new HeroData();

	public static float timeScale = 1.1f;

	public static Dictionary<string, int> heroSkillKeyMap = new Dictionary<string, int>();

	public static Dictionary<string, int> heroAirSkillKeyMap = new Dictionary<string, int>();

	public static void initialize()
	{
	}

	public static void load()
	{
		GameDataManager.getInstance().Load();
	}

	public static void save()
	{
		GameDataManager.getInstance().Save();
	}
}
