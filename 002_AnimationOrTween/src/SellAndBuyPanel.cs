/*
 * Drives a shop window that works in one of two modes, chosen by the static PanelType before the
 * panel opens: selling items from the player's bag, or buying goods listed in a grocery shop's
 * configuration. activePanel finds the UI nodes, wires the mode's action button, the close button
 * and the four category tabs, then calls initPanel. initPanel rebuilds the item list for one
 * BackpackType and selects a row. Each row carries a SellAndBuyPanelItemAction whose click goes
 * back through the static instance into clickGoodItem or clickSellGoodItem, which fill the detail
 * area and record the selected id and price. buyGood and sellGood act on that recorded selection,
 * change the player's gold and the bag, refresh the view and save the game data.
 */
using UnityEngine;
using System.Collections.Generic;

public class SellAndBuyPanel : RoleInfoPanel
{
    /// <summary>
    /// Set in Awake so that row components can reach the open panel without holding a reference to
    /// it.
    /// </summary>
    public static SellAndBuyPanel instance = null;

    /// <summary>
    /// Grid that holds one SellBuyItem row per listed good, filled by initPanel.
    /// </summary>
    private Transform mGoodListTran = null;

    /// <summary>
    /// Grid for the attribute rows of the selected good, cleared and refilled each time a selection
    /// is shown.
    /// </summary>
    private Transform mGoodAttrListTran = null;

    /// <summary>
    /// Shared by every row's OnClick to decide which click handler to call, so it must be set
    /// before activePanel runs.
    /// </summary>
    public static SellAndBuyPanelType mPanelType = SellAndBuyPanelType.SELLPANEL;

    /// <summary>
    /// Category currently listed; buyGood reloads this category after a purchase, and sellGood
    /// checks it when deciding whether to update a row's count label.
    /// </summary>
    private BackpackType mEgoodType = new BackpackType();

    //商品ID
    private int mIGoodID = 0;

    //商品价格
    private int miPrice = 0;

    //出售或购买按钮
    private Transform buyBtn;

    /// <summary>
    /// Row that was clicked last, which sellGood may destroy or relabel after a sale.
    /// </summary>
    private Transform mTclickItem;

    /// <summary>
    /// Label under the list that shows "(空)" when the current category has no rows.
    /// </summary>
    private UILabel mTips;

    //杂货店ID默认为10
    private static int mGroceriesID = 10;
    public static int GroceriesID
    {
        get
        {
            return mGroceriesID;
        }
        set
        {
            mGroceriesID = value;
        }
    }

    public static SellAndBuyPanelType PanelType
    {
        get
        {
            return mPanelType;
        }
        set
        {
            mPanelType = value;
        }
    }

    /// <summary>
    /// Setting instance in Awake makes it available before any row can receive a click.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

	// Use this for initialization
	void Start () 
    {

	}
	
	// Update is called once per frame
	void Update () 
    {
        onUpdate();
        // Runs every frame even while the panel has Time.timeScale at 0, because Unity calls
        // Update regardless of time scale.
        HelpPanelControl.instance.HelpSkip(transform.name);
    }

    public override void activePanel()
    {
        base.activePanel();

        // Looks up the UI nodes again each time the panel opens, so the paths must match the
        // prefab hierarchy exactly.
        SoundManager.getInstance().play("openUI", false);

        buyBtn = transform.Find("MainPanel/BtnPanel/BuyBtn");

        mGoodListTran = transform.Find("MainPanel/GoodList/ScrollView/Grid");

        mGoodAttrListTran = transform.Find("MainPanel/ItemInfo/Scroll View/Grid");

        mTips = transform.Find("MainPanel/GoodList/Tips").GetComponent<UILabel>();

        //设置选项
        resizeOptions(2);

        //设置滚动视图，滚动参数：选项0
        initScrollViewInfo(0, mGoodListTran, 5);

        //上方选项卡
        for(int i=0;i<transform.Find("MainPanel/GoodList/TabGrid").childCount;i++)
        {
            // Each child of TabGrid is added to top_cats, so the tab count follows the prefab and
            // not the code.
            top_cats.Add(transform.Find("MainPanel/GoodList/TabGrid").GetChild(i));
        }

        if (buyBtn != null)
        {
            //添加出售按钮事件
            UIButton btn = buyBtn.GetComponent<UIButton>();
            UISprite sp = buyBtn.Find("Font").GetComponent<UISprite>();

            // Only one mode's handler is attached, and the button sprite is switched to match, so
            // opening the panel in the wrong mode gives a button that buys when the user expects
            // to sell, or the reverse.
            if (PanelType == SellAndBuyPanelType.SELLPANEL)
            {
                sp.spriteName = "Sell_n";
                // Handlers are added with Add each time the panel activates; the inherited panel
                // code decides whether earlier ones are still attached.
                btn.onClick.Add(new EventDelegate(sellGood));
            }
            else if (PanelType == SellAndBuyPanelType.BUYPANEL)
            {
                sp.spriteName = "mall_buy_n";
                btn.onClick.Add(new EventDelegate(buyGood));
            }
        }

        Transform close = transform.Find("RoleInfoPanel/CloseButton");

        if (close != null)
        {
            UIButton btnclose = close.GetComponent<UIButton>();

            btnclose.onClick.Add(new EventDelegate(closePanel));
        }

        Transform equip = transform.Find("MainPanel/GoodList/TabGrid/EquipToggle");

        if (equip != null)
        {
            UIButton buttonequip = equip.GetComponent<UIButton>();

            // Each tab rebuilds the list for its own BackpackType through the matching reflesh
            // method.
            buttonequip.onClick.Add(new EventDelegate(refleshEquiplist));
        }

        Transform magic = transform.Find("MainPanel/GoodList/TabGrid/MaterialToggle");

        if (magic != null)
        {
            UIButton buttonmagic = magic.GetComponent<UIButton>();

            buttonmagic.onClick.Add(new EventDelegate(refleshMaterial));
        }

        Transform amagic = transform.Find("MainPanel/GoodList/TabGrid/MagicToggle");

        if (amagic != null)
        {
            UIButton buttonmagic = amagic.GetComponent<UIButton>();

            buttonmagic.onClick.Add(new EventDelegate(refleshMagic));
        }

        Transform pro = transform.Find("MainPanel/GoodList/TabGrid/PropsToggle");

        if (pro != null)
        {
            UIButton proequip = pro.GetComponent<UIButton>();

            proequip.onClick.Add(new EventDelegate(refleshProps));
        }
        
        //默认不显示
        setGoodInfoEnableOrDisable(false);

        // The panel always opens on the Equip category.
        initPanel(BackpackType.Equip);

        // Freezes game time while the shop is open; deactivePanel restores it to 1.
        Time.timeScale = 0;
    }

    public override void deactivePanel()
    {
        base.deactivePanel();

        Time.timeScale = 1;
    }
    
    /// <summary>
    /// Handles a buy-mode row click: it checks the row's toggle, remembers the row and shows the
    /// good's details with its shop price.
    /// </summary>
    public void clickGoodItem(Transform clickItem,int goodID,int price)
    {
        clickItem.GetComponent<UIToggle>().value = true;

        mTclickItem = clickItem;

        //选择购买商品
        setGoodInfo(goodID,(int)PanelType,price);
    }

    /// <summary>
    /// Handles a sell-mode row click. id is the bag item's uid, not its goods id. Group 1 is
    /// rebuilt here with the action button because setSellGoodInfo does not touch that group.
    /// </summary>
    public void clickSellGoodItem(Transform clickItem, int id, int price)
    {
        clickItem.GetComponent<UIToggle>().value = true;

        mTclickItem = clickItem;

        //选择出售商品
        setSellGoodInfo(id, (int)PanelType, price);

        // Cleared before adding so repeated clicks do not stack duplicate button entries.
        all_options[1].Clear();

        //出售按钮
        all_options[1].Add(transform.Find("MainPanel/BtnPanel/BuyBtn"));
    }

    void closePanel()
    {
        UIManager.getInstance().activePanel("SellAndBuyPanel", false);
    }

    /// <summary>
    /// Rebuilds the list for one category: it clears the old rows and options, creates a row per
    /// entry, gives each row its ids and price, and selects the remembered good or else the first
    /// row.
    /// </summary>
    public void initPanel(BackpackType type)
    {
        mEgoodType = type;

        // Old rows are removed first, so the grid only ever shows the current category.
        PanelBase.clearListChildGameObjects(mGoodListTran);

        bool isFindID = false;

        //两项0,商品列表，1按钮
        all_options[0].Clear();
        all_options[1].Clear();

        /** 初始化商品信息界面 **/
        setGoodInfoEnableOrDisable(false);

        optionCat = 0;
        // Resets the inherited selection cursor to the first category and first entry, because the
        // old indices may point past the new list.
        optionIdx = 0;  //重置位置

        if (PanelType == SellAndBuyPanelType.SELLPANEL)
        {
            // Sell mode lists what the player owns in this category.
            List<ItemInfo> list = GameItemManager.getInstance().getBagList(type);

            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Items whose Local is LocalType.Role are left out, so they cannot be sold
                    // from here.
                    if(list[i].Local==LocalType.Role)
                    {
                        continue;
                    }

                    //按钮
                    GameObject obj = PanelBase.addChildGameObject(mGoodListTran,
                        "prefab/ui/public/SellBuyItem", string.Format("Item{0:00000}",list[i].id));
                    obj.transform.parent = mGoodListTran;
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    obj.name = string.Format("{0:00}sellBuyItem", i);

                    ItemInfo itemInfo = list[i];

                    if (itemInfo != null)
                    {
                        PanelBase.setChildTexture(obj.transform, "Icon", StringDefine.ICON_PATH + ColorManager.getIconSpriteByQuality(itemInfo.icon, itemInfo.Quality));
                        PanelBase.setChildLabelText(obj.transform, "Name", itemInfo.name);

                        // Only stackable categories show a count, for example "X5"; weapons
                        // instead get their strengthen level appended to the name, such as "Sword
                        // +3".
                        if (type == BackpackType.Material || type == BackpackType.Props)
                        {
                            PanelBase.setChildLabelText(obj.transform, "Count", "X" + itemInfo.number.ToString());
                        }
                        else if (list[i].type == ItemType.Weapon)
                        {

                            if (itemInfo.Strengthen > 0)
                            {
                                PanelBase.setChildLabelText(obj.transform, "Name", itemInfo.name + " +" + itemInfo.Strengthen);
                            }

                            PanelBase.setChildLabelColor(obj.transform, "Name", ColorManager.getColorByQuality(itemInfo.Quality));
                        }

                        PanelBase.setChildLabelColor(obj.transform, "Name", ColorManager.getColorByQuality(itemInfo.Quality));

                        // A match here reselects the item that was chosen before the rebuild, for
                        // example after a sale that left some of the stack.
                        if (itemInfo.uid == mIGoodID)
                        {
                            obj.GetComponent<UIButton>().state = UIButtonColor.State.Hover;
                            clickSellGoodItem(obj.transform, (int)itemInfo.Uid, itemInfo.goldPrice);

                            isFindID = true;
                        }
                    }

                    var item = obj.AddComponent<SellAndBuyPanelItemAction>();
                    // ContentID keeps the bag uid for sell-mode clicks, while GoodID keeps the
                    // goods id.
                    item.ContentID = (int)list[i].Uid;
                    item.GoodID = list[i].Id;
                    item.Price = list[i].goldPrice;
                }


                // Reposition lays the rows out before they are added to option group 0 in child
                // order.
                mGoodListTran.GetComponent<UIGrid>().Reposition();

                for (int ii = 0; ii < mGoodListTran.childCount; ii++)
                {
                    all_options[0].Add(mGoodListTran.GetChild(ii));
                }
            }
        }
        else if (PanelType == SellAndBuyPanelType.BUYPANEL)
        {
            //获得杂货商店信息
            Schemas.GroceriesConfigGroceriesGroceries configGroceriesInfo = GrocerisConfigData.getInstance().getGroceriesByGroceriesIDAndGoodType(mGroceriesID, (int)type);

            if (configGroceriesInfo != null)
            {
                for (int i = 0; i < configGroceriesInfo.Content.Length; i++)
                {
                    //按钮
                    GameObject obj =PanelBase.addChildGameObject(mGoodListTran, "prefab/ui/public/SellBuyItem", string.Format("Item{0:00000}", configGroceriesInfo.Content[i].Id));
                    obj.transform.localPosition = Vector3.zero;
                    obj.transform.localScale = Vector3.one;
                    obj.name = string.Format("{0:00}sellBuyItem", i);

                    // Builds a temporary one-count item only to get the icon, name and quality for
                    // display. The row is still created when this returns null.
                    ItemInfo itemInfo = GameItemManager.getInstance().createNewItem(configGroceriesInfo.Content[i].GoodsId, 1);

                    if (itemInfo != null)
                    {
                        PanelBase.setChildTexture(obj.transform, "Icon", StringDefine.ICON_PATH + ColorManager.getIconSpriteByQuality(itemInfo.icon, itemInfo.Quality));
                        PanelBase.setChildLabelText(obj.transform, "Name", itemInfo.name);

                        PanelBase.setChildLabelColor(obj.transform, "Name", ColorManager.getColorByQuality(itemInfo.Quality));
                    }

                    var item = obj.AddComponent<SellAndBuyPanelItemAction>();
                    // ContentID here is the shop entry id, GoodID is the goods id the purchase
                    // adds, and Price is the entry's gold price.
                    item.ContentID = configGroceriesInfo.Content[i].Id;
                    item.GoodID = configGroceriesInfo.Content[i].GoodsId;
                    item.Price = configGroceriesInfo.Content[i].PriceGold;

                    // Buy mode matches on the goods id, so after a purchase the same good stays
                    // selected.
                    if (itemInfo != null && itemInfo.id == mIGoodID)
                    {
                        clickGoodItem(obj.transform, item.GoodID, item.Price);
                        isFindID = true;
                    }
                }

                mGoodListTran.GetComponent<UIGrid>().Reposition();


                for (int ii = 0; ii < mGoodListTran.childCount; ii++)
                {
                    all_options[0].Add(mGoodListTran.GetChild(ii));
                }
            }
        }


        // Falls back to the first row when the earlier selection is no longer listed, and calls
        // the handler for the current mode with the id that mode expects.
        if (isFindID == false&&mGoodListTran.childCount>0)
        {
            Transform tr = mGoodListTran.GetChild(0);

            SellAndBuyPanelItemAction item = tr.GetComponent<SellAndBuyPanelItemAction>();

            if (PanelType == SellAndBuyPanelType.BUYPANEL)
            {
                clickGoodItem(tr, item.GoodID, item.Price);
            }
            else
            {
                clickSellGoodItem(tr, item.ContentID, item.Price);
            }
            isFindID = true;
        }

        // The detail area stays hidden only when the list is empty.
        setGoodInfoEnableOrDisable(isFindID);

        mTips.gameObject.SetActive(true);

        if (mGoodListTran.childCount == 0)
        {
            mTips.text = "(空)";
        }
        else
        {
            mTips.text = string.Empty;
        }

        // The scroll view is reset both before and after the option cursor is reset.
        mGoodListTran.parent.GetComponent<UIScrollView>().ResetPosition();
        
        resetGridOption(0);

        mGoodListTran.parent.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// Fills the detail area for a good on sale, showing the price in yellow when the player can
    /// afford it and in red otherwise.
    /// </summary>
    private void setGoodInfo(int goodID, int panelType, int price = 0)
    {
        setGoodInfoEnableOrDisable(true);

        mIGoodID = goodID;
        miPrice = price;

        // Creates a new one-count item from the goods id, separate from any bag item, for display
        // only.
        ItemInfo itemInfo = GameItemManager.getInstance().createNewItem(goodID, 1);

        buyBtn.GetComponent<UIButton>().isEnabled = true;

        all_options[1].Clear();

        //改变颜色
        if (GamePlayerManager.getInstance().CurPlayer.mGold < miPrice)
        {
            UILabel tp = transform.Find("MainPanel/ItemInfo/Price/Value").GetComponent<UILabel>();
            tp.color = new Color(1, 0, 0, 1);

            PanelBase.setButtonGrey(buyBtn);
        }
        else
        {
            UILabel tp = transform.Find("MainPanel/ItemInfo/Price/Value").GetComponent<UILabel>();
            tp.color = new Color(1, 1, 0, 1);

            all_options[1].Add(transform.Find("MainPanel/BtnPanel/BuyBtn"));
        }

        if (itemInfo != null)
        {
            setChildLabelText("MainPanel/ItemInfo/Name", itemInfo.name);
            setChildLabelText("MainPanel/ItemInfo/LvValue", itemInfo.Lv.ToString());
            // goodType is indexed by the item's bag type number, so the table must have an entry
            // for every BackpackType value.
            setChildLabelText("MainPanel/ItemInfo/Type", ItemTool.goodType[(int)itemInfo.bagType]);
            setChildLabelText("MainPanel/ItemInfo/Price/Value", miPrice.ToString());

            PanelBase.setChildTexture(transform, "MainPanel/ItemInfo/Icon/Icon", StringDefine.ICON_PATH + ColorManager.getIconSpriteByQuality(itemInfo.icon, itemInfo.Quality));

            setChildSpriteName("MainPanel/ItemInfo/Icon/IconBg", ColorManager.getIconBgByQuality(itemInfo.Quality));
            setChildSpriteName("MainPanel/ItemInfo/Quality", ColorManager.getBgSpriteByQuality(itemInfo.Quality));

            setChildLabelColor("MainPanel/ItemInfo/Name", ColorManager.getColorByQuality(itemInfo.Quality));

            // Old attribute rows are cleared before the prefab callback adds new ones, so rows
            // from the previous selection do not remain.
            PanelBase.clearListChildGameObjects(mGoodAttrListTran);

            if (itemInfo.itemAttr != null && itemInfo.itemAttr.attrList != null)
            {
                //UI商品各种属性
                ResourceHelper.Instantiate("prefab/ui/public/Attribute", "prefab/ui/public/Attribute",
                    (name,res) =>
                    {

                        // One Attribute row is created per entry of attrList, and the grid is laid
                        // out once after all of them are added.
                        for (int i = 0; i < itemInfo.itemAttr.attrList.Count; i++)
                        {
                            GameObject obj = Instantiate(res) as GameObject;
                            obj.transform.parent = mGoodAttrListTran;
                            obj.transform.localPosition = Vector3.zero;
                            obj.transform.localScale = Vector3.one;

                            PanelBase.setChildLabelText(obj.transform, "Name", itemInfo.itemAttr.attrList[i].typeName);
                            PanelBase.setChildLabelText(obj.transform, "Value", itemInfo.itemAttr.attrList[i].value.ToString());
                        }
                        mGoodAttrListTran.GetComponent<UIGrid>().Reposition();
                    },false,true,true);
            }
        }
    }

    /// <summary>
    /// Fills the detail area for an owned item found by its bag uid, using the price stored on its
    /// row. The attribute rows are built the same way as in setGoodInfo.
    /// </summary>
    private void setSellGoodInfo(int id, int panelType, int price = 0)
    {
        setGoodInfoEnableOrDisable(true);

        mIGoodID = id;
        miPrice = price;

        // The item is looked up in the bag, not created, so the details show its real level and
        // attributes.
        ItemInfo itemInfo = GameItemManager.getInstance().getItemByUid(id);

        if (itemInfo != null)
        {
            PanelBase.setChildTexture(transform, "MainPanel/ItemInfo/Icon/Icon", StringDefine.ICON_PATH + ColorManager.getIconSpriteByQuality(itemInfo.icon, itemInfo.Quality));
        
            setChildLabelText("MainPanel/ItemInfo/Name", itemInfo.name);
            setChildLabelText("MainPanel/ItemInfo/LVValue", itemInfo.Lv.ToString());
            setChildLabelText("MainPanel/ItemInfo/Type", ItemTool.goodType[(int)itemInfo.bagType]);
            setChildLabelText("MainPanel/ItemInfo/Price/Value", miPrice.ToString());

            setChildSpriteName("MainPanel/ItemInfo/Icon/IconBg", ColorManager.getIconBgByQuality(itemInfo.Quality));
            setChildSpriteName("MainPanel/ItemInfo/Quality", ColorManager.getBgSpriteByQuality(itemInfo.Quality));

            setChildLabelColor("MainPanel/ItemInfo/Name", ColorManager.getColorByQuality(itemInfo.Quality));

            PanelBase.clearListChildGameObjects(mGoodAttrListTran);

            if (itemInfo.itemAttr != null && itemInfo.itemAttr.attrList != null)
            {
                //UI商品各种属性
                ResourceHelper.Instantiate("prefab/ui/public/Attribute", "prefab/ui/public/Attribute",
                    (name, res) =>
                    {
                        for (int i = 0; i < itemInfo.itemAttr.attrList.Count; i++)
                        {
                            GameObject obj = Instantiate(res) as GameObject;
                            obj.transform.parent = mGoodAttrListTran;
                            obj.transform.localPosition = Vector3.zero;
                            obj.transform.localScale = Vector3.one;

                            PanelBase.setChildLabelText(obj.transform, "Name", itemInfo.itemAttr.attrList[i].typeName);
                            PanelBase.setChildLabelText(obj.transform, "Value", itemInfo.itemAttr.attrList[i].value.ToString());
                        }

                        mGoodAttrListTran.GetComponent<UIGrid>().Reposition();
                    },false,true,true);

            }
        }
    }

    /// <summary>
    /// Buys one unit of the selected good. With 100 gold and a price of 30, gold drops to 70, the
    /// good is added to the bag and a tip names it.
    /// </summary>
    public void buyGood()
    {
        if (GamePlayerManager.getInstance().CurPlayer.mGold >= miPrice)
        {
            GamePlayerManager.getInstance().CurPlayer.mGold -= miPrice;

            //添加物品
            GameItemManager.getInstance().addItemInBag(mIGoodID, 1);

            // Looks up the goods configuration entry only to get the name for the tip.
            Schemas.GoodsConfigGoods goodsInfo = EquipConfigData.getInstance().getGoodsById(mIGoodID);

            UIManager.getInstance().showTips(string.Format(StringDefine.GET_ITEM_TIPS, goodsInfo.Name), Color.yellow);
        }
        else
        {
            // When the player cannot pay, nothing is added and the button is greyed.
            PanelBase.setButtonGrey(buyBtn);
        }
        
        // The list is rebuilt in both cases, and it reselects mIGoodID, so the detail area and
        // price colour reflect the new gold total.
        initPanel(mEgoodType);

        refreshRoleAttr();
        SoundManager.getInstance().play("equip", false);
        // Every press ends with a save, whether or not the purchase went through.
        GameDataManager.getInstance().Save();
    }

    void refleshEquiplist()
    {
        initPanel(BackpackType.Equip);
    }

    void refleshMagic()
    {
        initPanel(BackpackType.Magic);
    }

    void refleshProps()
    {
        initPanel(BackpackType.Props);
    }

    void refleshMaterial()
    {
        initPanel(BackpackType.Material);
    }

    /// <summary>
    /// Sells one unit of the selected bag item. The gold is added first, then one unit is removed
    /// and the item is looked up again to decide whether its row goes or its count is updated.
    /// </summary>
    public void sellGood()
    {
        //出售成功
        GamePlayerManager.getInstance().CurPlayer.mGold += miPrice;

        //先清空列表
        all_options[0].Clear();

        GameItemManager.getInstance().deleteItemByUid(mIGoodID, 1);

        ItemInfo itemInfo = GameItemManager.getInstance().getItemByUid(mIGoodID);

        if (itemInfo != null)
        {
            // An item that is still found but has a count of zero or less is handled the same way
            // as one that is gone.
            if (itemInfo.number <= 0)
            {
                setGoodInfoEnableOrDisable(false);

                if (mTclickItem != null)
                {
                    // DestroyImmediate removes the row at once, so the Reposition and the
                    // childCount loop below no longer see it.
                    DestroyImmediate(mTclickItem.gameObject);
                }

                mGoodListTran.GetComponent<UIGrid>().Reposition();

                mTclickItem = null;
                // Clearing the id means the next initPanel selects the first row instead.
                mIGoodID = 0;
            }
            else if (mEgoodType == BackpackType.Props || mEgoodType == BackpackType.Material)
            {
                // Only stackable categories show a count, so other categories keep their label
                // unchanged.
                PanelBase.setChildLabelText(mTclickItem, "Count", "X" + itemInfo.number.ToString());
            }
        }
        else
        {
            setGoodInfoEnableOrDisable(false);

            if (mTclickItem != null)
            {
                DestroyImmediate(mTclickItem.gameObject);
            }

            mGoodListTran.GetComponent<UIGrid>().Reposition();

            mTclickItem = null;
            mIGoodID = 0;
        }


        for (int ii = 0; ii < mGoodListTran.childCount; ii++)
        {
            all_options[0].Add(mGoodListTran.GetChild(ii));
        }
       
        refreshRoleAttr();

        SoundManager.getInstance().play("equip", false);

        GameDataManager.getInstance().Save();
    }

    void setGoodInfoEnableOrDisable(bool ed)
    {
        // Shows or hides the detail area and the action button together, so the button is only
        // visible when something is selected.
        transform.Find("MainPanel/ItemInfo").gameObject.SetActive(ed);
        transform.Find("MainPanel/BtnPanel/BuyBtn").gameObject.SetActive(ed);
    }

    public void close()
    {
        closePanel();
    }
}

/// <summary>
/// Carries the data for one list row and sends its click back to the open SellAndBuyPanel.
/// </summary>
public class SellAndBuyPanelItemAction : MonoBehaviour
{
    //内容ID
    private int mIContentID = 0;

    //商品ID
    private int mIGoodID = 0;

    //商品价格
    private int mIPrice = 0;

    /// <summary>
    /// Holds the bag uid in sell mode and the shop entry id in buy mode.
    /// </summary>
    public int ContentID
    {
        get
        {
            return mIContentID;
        }
        set
        {
            mIContentID = value;
        }
    }
    public int GoodID
    {
        get
        {
            return mIGoodID;
        }
        set
        {
            mIGoodID = value;
        }
    }

    public int Price
    {
        get
        {
            return mIPrice;
        }
        set
        {
            mIPrice = value;
        }
    }
    
    void Start()
    {

	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    /// <summary>
    /// NGUI calls OnClick on the clicked row. The static panel type decides whether the goods id or
    /// the ContentID is passed on, and this relies on SellAndBuyPanel.instance being set.
    /// </summary>
    void OnClick()
    {
        //点击商品
        if (SellAndBuyPanel.mPanelType == SellAndBuyPanelType.BUYPANEL)
        {
            SellAndBuyPanel.instance.clickGoodItem(transform, GoodID, Price);
        }
        else
        {
            SellAndBuyPanel.instance.clickSellGoodItem(transform, ContentID, Price);
        }
    }
}
