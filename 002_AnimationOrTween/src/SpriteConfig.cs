using UnityEngine;
using System.Collections.Generic;

public class SpriteAtomTemplate
{
	public float start_time;
	public string script_name=string.Empty;
	public List<KeyValuePair<string,object>> script_params=new List<KeyValuePair<string, object>>();
}
/// <summary>
/// One timed element of a sprite with six script slots. Each slot is created up front, so none of
/// them starts out null.
/// </summary>
public class SpriteElemTemplate
{
	public float start_time;
	public string name=string.Empty;
	public SpriteAtomTemplate base_action_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate base_effect_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate base_sound_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate track_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate trigger_script=new SpriteAtomTemplate();
	public SpriteAtomTemplate hit_script=new SpriteAtomTemplate();
}
