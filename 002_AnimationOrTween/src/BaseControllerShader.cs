using UnityEngine;

public partial class BaseController
{
	/// <summary>
	/// A freshly made hit or skill effect gets the same render settings as a loaded stage.
	/// </summary>
	public static void processEffectShader(GameObject effect)
	{
		SceneCore.processShader(effect.transform);
	}
}
