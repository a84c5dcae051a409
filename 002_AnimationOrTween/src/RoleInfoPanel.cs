/*
 * Builds the shared role-info header inside a host panel and fills it from the current player:
 * experience, level, name, two currency labels and an energy bar. activePanel instantiates the
 * header prefab under the host, caches the close button and title sprites, refreshes the labels,
 * then passes mCloseScript to the close button's handler, so subclasses set that field before
 * calling the base. While the panel updates, the select key acts as a click on the close button.
 * Static helpers fill an item detail panel or an item slot from an ItemInfo by child path, and
 * finishTips replays a tip's tweens.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RoleInfoPanel : JoyPanelBase {
	
	// Looked up on each use: loading a save replaces the manager.
	protected static GameItemManager itemManager { get { return GameItemManager.getInstance(); } }
	
	private Transform mCloseBtn;
	private Transform mBgSpr;
	private Transform mNameSpr;
	
	private string typeName;
	
	public string mCloseScript;
	
	public string mPanelName;
	
	// Use this for initialization
	void Start () {
		typeName = transform.name;
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	public override void onUpdate()
	{
		base.onUpdate();
		
		// The key release is forwarded as an OnClick message, so it takes the same path as a mouse
		// click on the close button.
		if (RocketPad.getInstance().isKeyUp("select"))
		{
			mCloseBtn.SendMessage("OnClick");
		}
	}

	public override void activePanel()
	{
		// The prefab is added as a child named "RoleInfoPanel", which is why every lookup below
		// starts with that path segment.
		GameObject roleInfo = addChildGameObject(transform, "prefab/ui/public/RoleInfoPanel", "RoleInfoPanel");
		base.activePanel();
		
		// These must be cached before updateData runs, because it dereferences mCloseBtn, mBgSpr
		// and mNameSpr without null checks.
		mCloseBtn = transform.Find("RoleInfoPanel/CloseButton");
		mBgSpr = transform.Find("RoleInfoPanel/NameBgSprite");
		mNameSpr = transform.Find("RoleInfoPanel/NameSprite");

		refreshRoleAttr();
		
		// The sprite is picked by the host panel's own object name; for a host named
		// RoleIntroPanel this looks for "RoleInfoPanel/Sprite/RoleIntroPanel" and does nothing if
		// it is absent.
		Transform sprite = transform.Find("RoleInfoPanel/Sprite/" + transform.name);
		if (sprite != null)
		{
			sprite.gameObject.SetActive(true);
		}
		
		
		updateData(mCloseScript, mPanelName);
	}


	public override void deactivePanel()
    {
		base.deactivePanel();
    }
	
	public void refreshRoleAttr()
    {
        PlayerInfo heroAttr = GamePlayerManager.getInstance().CurPlayer;
        // With no current player the labels keep whatever they showed before.
        if (heroAttr == null)
        {
            Debug.Log("NULL heroAttr");
            return;
        }
        setChildLabelText("RoleInfoPanel/Panel/ExpLabel", heroAttr.CurExp + "/" + heroAttr.MaxExp);
        setChildLabelText("RoleInfoPanel/Panel/LvLabel", heroAttr.Lv.ToString());
        setChildLabelText("RoleInfoPanel/Panel/NameLabel", heroAttr.mSname);

        setChildLabelText("RoleInfoPanel/Panel/ShenShiLabel", heroAttr.mPriceRmb.ToString());
        setChildLabelText("RoleInfoPanel/Panel/LingShiLabel", heroAttr.mGold.ToString());
        setChildLabelText("RoleInfoPanel/Panel/Energy/Value", heroAttr.energy.ToString() + "/" 
		                  + EnergyConfigData.getInstance().getRaw().Base.Max);
		// The float cast keeps the division fractional: 30 energy against a maximum of 120 shows
		// "30/120" and fills the slider to 0.25.
		setChildSlider("RoleInfoPanel/Panel/Energy/Slider", ((float)heroAttr.energy)/EnergyConfigData.getInstance().getRaw().Base.Max);
	
	}


	
	public void updateData(string closeScript, string panelName)
	{
		// A null panelName hides both title sprites; otherwise the name sprite shows the atlas
		// sprite named by panelName.
		if (panelName != null)
		{
			mBgSpr.gameObject.SetActive(true);
			mNameSpr.gameObject.SetActive(true);
			UISprite name_spr = mNameSpr.GetComponent<UISprite>();
			name_spr.spriteName = panelName;
		}
		else
		{
			mBgSpr.gameObject.SetActive(false);
			mNameSpr.gameObject.SetActive(false);
		}
		
		updateData(closeScript);
	}
	
	public void updateData(string closeScript)
	{
		UIReflectionHandler close_handle = mCloseBtn.GetComponent<UIReflectionHandler>();
		// The close button's UIReflectionHandler is given this type name. RoleIntroPanel passes
		// "RoleIntroPanelAction", whose OnClick handles "CloseButton".
		close_handle.typeName = closeScript;
	}
	
	public void finishTips(Transform trans)
	{
		trans.gameObject.SetActive(true);
		// The transform must carry a TweenAlpha, while the TweenScale is optional.
		// ResetToBeginning followed by enabling replays each tween from its start, even if it has
		// already finished.
		TweenAlpha ta = trans.GetComponent<TweenAlpha>();
		ta.ResetToBeginning();
		ta.enabled = true;
		
		TweenScale ts = trans.GetComponent<TweenScale>();
		if (ts != null)
		{
			ts.ResetToBeginning();
			ts.enabled = true;
		}
		
		SoundManager.getInstance().play("success");
	}
	
	static public void refreshItemInfo(Transform panel, ItemInfo itemData)
	{
		setChildTexture(panel, "Icon/Icon", StringDefine.ICON_PATH + ColorManager.getIconSpriteByQuality(itemData.icon, itemData.Quality), true);
        setChildLabelText(panel, "NameLabel", itemData.Name);
		setChildLabelText(panel, "LvLabel", itemData.Lv.ToString());
		setChildLabelText(panel, "TypeLabel", ItemTool.getItemTypeName(itemData.Type));
		setChildLabelText(panel, "EffectLabel", itemData.Explain);
		
		// Reset to white first, because the same panel is refilled for different items; red marks
		// an item whose level is above the current player's.
		setChildLabelColor(panel, "LvLabel", ColorManager.White);
		if (itemData.Lv > GamePlayerManager.getInstance().CurPlayer.Lv)
		{
			setChildLabelColor(panel, "LvLabel", ColorManager.Red);
		}
		
		setChildLabelColor(panel, "NameLabel", ColorManager.getColorByQuality(itemData.Quality));

		setChildSpriteName(panel, "Icon/IconBg", ColorManager.getIconBgByQuality(itemData.Quality));
		setChildSpriteName(panel, "Quality", ColorManager.getBgSpriteByQuality(itemData.Quality));
		
		// Exactly two attribute rows, Attribute0 and Attribute1, are filled. With one attribute,
		// row 0 shows it and row 1 is blanked. Attributes beyond the second are not shown, and a
		// null itemAttr blanks both rows.
		for(int i=0;i <= 1;i++)
		{
			if (itemData.itemAttr != null){
				if (i < itemData.itemAttr.attrList.Count)
				{
					List<Attribute> attrs = itemData.itemAttr.attrList;
					setChildLabelText(panel, "Attribute" + i + "/Name", attrs[i].TypeName);
                    setChildLabelText(panel, "Attribute" + i + "/Value", attrs[i].Value.ToString());
				}
				else
				{
					setChildLabelText(panel, "Attribute" + i + "/Name", "");
					setChildLabelText(panel, "Attribute" + i + "/Value", "");
				}

			}
			else
			{
				setChildLabelText(panel, "Attribute" + i + "/Name", "");
				setChildLabelText(panel, "Attribute" + i + "/Value", "");
			}
		}
	}
	
	public static void refreshItem(GameObject obj, ItemInfo item)
    {
        if (item != null)
        {
			setChildLabelText(obj.transform, "NameLabel", item.Name);
			setChildLabelColor(obj.transform, "NameLabel", ColorManager.getColorByQuality(item.Quality));
			
			string count = "";
			// Strengthen takes priority over stack size: Strengthen 3 shows "+3" even with Number
			// 5. Otherwise Number 5 shows "X5", and a single unstrengthened item shows nothing.
			if (item.Strengthen > 0)
            {
                count = count + "+" + item.Strengthen;
            }
            else if (item.Number > 1)
			{
			    count = count + "X" + item.Number;
			}
			setChildLabelText(obj.transform, "CountLabel", count);
			setChildLabelColor(obj.transform, "CountLabel", ColorManager.getColorByQuality(item.Quality));
			
			setChildLabelColor(obj.transform, "CountLabel", ColorManager.getColorByQuality(item.Quality));
			
			setChildLabelText(obj.transform, "EffectLabel", item.Explain);
			// The icon texture is replaced only when the item names an icon; otherwise the slot
			// keeps its previous texture.
			if (!string.IsNullOrEmpty(item.icon))
			{
				setChildTexture(obj.transform, "IconSprite",
                                StringDefine.ICON_PATH + ColorManager.getIconSpriteByQuality(item.icon, item.Quality), true);
			}
			
			setChildSpriteName(obj.transform, "IconBg", ColorManager.getIconBgByQuality(item.Quality));
				
			// In this branch the marker is only switched on, for items whose Local is Role. The
			// null-item branch below is where it is switched off.
			if (item.Local == LocalType.Role)
			{
				obj.transform.Find("AlreadySprite").gameObject.SetActive(true);
			}
        }
        else
        {
			// An empty slot shows a placeholder name and clears the count and effect text; the
			// icon colour is reset to white but its texture is left as it was.
			setChildLabelText(obj.transform, "NameLabel", " 空");
			setChildLabelColor(obj.transform, "NameLabel", ColorManager.White);
			setChildLabelText(obj.transform, "CountLabel", "");
			setChildLabelColor(obj.transform, "CountLabel", ColorManager.White);
			setChildLabelText(obj.transform, "EffectLabel", "");
        	setChildTextureColor(obj.transform, "IconSprite", ColorManager.White);
			obj.transform.Find("AlreadySprite").gameObject.SetActive(false);
        }
    }
}
