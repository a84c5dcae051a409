using UnityEngine;

/// <summary>
/// Item quality to name colour and sprite names: white, green, blue, purple for One to Four
/// (None shows as One).
/// </summary>
public class ColorManager
{
	public static Color White = Color.white;
	public static Color Red = Color.red;

	private static Color[] qualityColors = {
		Color.white,
		new Color(0.2f, 1f, 0.2f),
		new Color(0.2f, 0.6f, 1f),
		new Color(0.8f, 0.3f, 1f),
	};

	private static int qualityIndex(QualityType quality)
	{
		return Mathf.Clamp((int)quality, 1, qualityColors.Length);
	}

	public static Color getColorByQuality(QualityType quality)
	{
		return qualityColors[qualityIndex(quality) - 1];
	}

	/// <summary>
	/// An item's icon is one picture for every quality, so the name comes back as given.
	/// </summary>
	public static string getIconSpriteByQuality(string icon, QualityType quality)
	{
		return icon;
	}

	/// <summary>
	/// Frame behind an item icon: "icon_bg_1" to "icon_bg_4".
	/// </summary>
	public static string getIconBgByQuality(QualityType quality)
	{
		return "icon_bg_" + qualityIndex(quality);
	}

	/// <summary>
	/// Quality badge on an item's detail view: "quality_1" to "quality_4".
	/// </summary>
	public static string getBgSpriteByQuality(QualityType quality)
	{
		return "quality_" + qualityIndex(quality);
	}
}
