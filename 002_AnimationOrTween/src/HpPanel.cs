/*
 * Keeps the player's level, attack, HP, MP and block bars up to date, and shows a target's health
 * bar that hides itself five seconds after its last update. activePanel fills the player fields
 * from the hero controller. updateTargetHp splits a target's health into stacked bars, with tube
 * giving how many bars there are.
 */
using UnityEngine;
using System.Collections.Generic;

public class HpPanel : PanelBase
{
	public static HpPanel instance;
	public bool inited;
	private Dictionary<GameObject, GameObject> monsterHps = new Dictionary<GameObject, GameObject>();
	private string iconName;
	private float hide_target_time;

	void Start ()
	{
		transform.Find ("TargetPanel").gameObject.SetActive (false);
	}

	void Awake ()
	{
		instance = this;
	}

	void Update ()
	{
		// Zero means no hide is pending.
		if (hide_target_time != 0f) {
			if (Time.time >= hide_target_time) {
				transform.Find ("TargetPanel").gameObject.SetActive (false);
				hide_target_time = 0f;
			}
		}
	}

	override public void activePanel ()
	{
		base.activePanel ();
		PlayerController player = (Game.heroController as PlayerController);
		updateOwerLV (Game.heroController.attr.Lv);
		updateOwerAttack (player.attr.PhyAtk);
		updateOwnerHp ((float)player.attr.CurHp / (float)player.attr.MaxHp, (float)player.attr.CurMp / (float)player.attr.MaxMp);
		isModel = false;
	}

	override public void deactivePanel ()
	{
		base.deactivePanel ();
	}

	public void updateOwnerHp (float hp, float mp)
	{
		setChildSlider ("Panel/HpBar", hp);
		setChildSlider ("Panel/MpBar", mp);
	}


	public void updateOwerLV (int LV)
	{	
		setChildLabelText ("Panel/LvLabel", LV.ToString ());
	}
	
	
	public void updateOwerAttack (int attack)
	{	
		setChildLabelText ("Panel/AttackLabel", attack.ToString ());
	}

	public void updateOwnerBlock (int block, int max_block)
	{
		setChildSlider ("Panel/BlockBar", (float)block / (float)max_block);
	}

	public void updateTargetHp (int targetHp, int targetMaxHp,int tube = 1)
	{
		if (tube == 0) {
			tube = 1;
		}
		transform.Find ("TargetPanel").gameObject.SetActive (true);

		int tubeMaxHp = targetMaxHp / tube;
		// barIndex is the 1-based bar the current HP falls in, rounded up: with targetMaxHp 1000
		// and tube 4, tubeMaxHp is 250, so 600 HP gives barIndex 3 and 500 HP gives exactly 2.
		int barIndex =((targetHp%tubeMaxHp)==0?(targetHp / tubeMaxHp):(targetHp / tubeMaxHp+1));


		Transform BloodDown= transform.Find ("TargetPanel/BloodDown");
		if (barIndex > 1) {
			BloodDown.gameObject.SetActive (true);
			UISprite down = BloodDown.GetComponent<UISprite> ();
			// Bar sprites cycle through five names, and the bar underneath takes the next lower
			// one, so barIndex 3 shows target_2 below target_3.
			down.spriteName = "target_" + ((barIndex - 2) % 5 + 1);
		} else {
			BloodDown.gameObject.SetActive (false);
		}
		UISprite up = transform.Find ("TargetPanel/BloodUp").GetComponent<UISprite> ();
		up.spriteName = "target_" + ((barIndex - 1) % 5 + 1);
		// Mapping HP into 1..tubeMaxHp makes a full bar read 1 rather than 0: 600 HP fills 100/250
		// = 0.4, and 500 HP fills 1.0.
		up.fillAmount=(float)((targetHp-1)%tubeMaxHp+1)/(float)tubeMaxHp;

		Transform bossLife= transform.Find ("TargetPanel/BossLife");
		if (barIndex> 1) {
			bossLife.gameObject.SetActive (true);
			setChildLabelText ("TargetPanel/BossLife", "X" + barIndex);
		} else {
			bossLife.gameObject.SetActive (false);
		}

		hide_target_time = Time.time + 5f;
	}
}
