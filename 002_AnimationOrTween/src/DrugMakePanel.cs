/*
 * Runs the drug-making panel, which pauses game time while open. It lists the player's drug and
 * special materials, auto-selects the first, previews the product of its make recipe, and lists
 * the recipe's ingredients with owned and needed counts. clickItem ties a material to its recipe,
 * refreshInfoPanel shows or hides the product and ingredient panels together, and
 * refreshMaterialList fills the ingredient grid and decides whether the make button is enabled.
 * clickForgeBtn, called from DrugMakePanelAction, consumes the selected item and ingredients,
 * charges gold, adds the product and rebuilds through initPanel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Schemas;

public class DrugMakePanel : RoleInfoPanel
{
    public static DrugMakePanel instance;

    static Transform mItemList;
    /// <summary>
    /// mEquipedList is the grid of selectable materials; mItemList holds the ingredient rows of the
    /// selected recipe.
    /// </summary>
    static Transform mEquipedList;
    static Transform mSelectItem;
    static ItemInfo mSelectItemData;

    Transform mListPanel;
    Transform mItemInfo;
    UIButton mEquipBtn;
    UILabel mTips;


    int mNeedGoodId;
    int mNeedNum;
    int mNeedRmd;
    int mNeedGold;
    /// <summary>
    /// True while the selected recipe can be made. clickItem sets it, and refreshMaterialList
    /// clears it on any shortfall.
    /// </summary>
    bool mClickFlag;
    /// <summary>
    /// Both material types are listed together in one grid.
    /// </summary>
    ItemType[] mTypes = new ItemType[] { ItemType.DrupMaterial, ItemType.SpecialMaterial };
    #region notify function

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
	void Update () 
    {
        onUpdate();
        HelpPanelControl.instance.HelpSkip(this.transform.name);
    }

    public static void closePanel()
    {
        UIManager.getInstance().activePanel("DrugMakePanel", false, false, false, false);
    }
    #endregion

    #region public function
    public static void openPanel()
    {
        UIManager.getInstance().activePanel("DrugMakePanel", true, false, false, false);
    }

    void Awake()
    {
        instance = this;
    }

    //激活界面
    public override void activePanel()
    {
        mCloseScript = "DrugMakePanelAction";
        base.activePanel();

        SoundManager.getInstance().play("openUI", false, false, false, 1, false);

        //资源加载
        mItemList = transform.Find("MainPanel/ListPanel/ScrollView/Grid");
        mEquipedList = transform.Find("MainPanel/DrugMakeList/ScrollView/Grid");
        mListPanel = transform.Find("MainPanel/ListPanel");
        mItemInfo = transform.Find("MainPanel/InfoPanel");
        mEquipBtn = transform.Find("MainPanel/DrugMakeBtn").GetComponent<UIButton>();
        mTips = transform.Find("MainPanel/DrugMakeList/Tips").GetComponent<UILabel>();

        resizeOptions(2);
        initPanel();
        // Ties option group 0 to the material grid.
        initScrollViewInfo(0, mEquipedList, 3);
        Time.timeScale = 0.0f;
    }

    //屏蔽界面
    public override void deactivePanel()
    {
        base.deactivePanel();
        Time.timeScale = Game.timeScale;
    }

    public void initPanel()
    {
        clearListChildGameObjects(mEquipedList);
        clearListChildGameObjects(mItemList);
        bool hasSelect = false;
        // Each rebuild starts with no selection, so the first material is selected again after
        // making.
        mSelectItem = null;
        mSelectItemData = null;

        List<ItemInfo> itemList = itemManager.getItemListByType(mTypes);
        for (int i = 0; i < itemList.Count; i++)
        {
            ItemInfo item = itemList[i];
            GameObject itemObj = addChildGameObject(mEquipedList, "prefab/ui/public/EquipItem2", string.Format("EquipItem{0}", i));
            DrugMakeItemAction action = itemObj.GetComponent<DrugMakeItemAction>();
            if (action == null)
            {
                action = itemObj.AddComponent<DrugMakeItemAction>();
            }
            action.itemData = item;
            action.localFlag = false;
            if (item == mSelectItemData)
            {
                mSelectItem = itemObj.transform;
                mSelectItem.GetComponent<UIButton>().state = UIButtonColor.State.Hover;
                hasSelect = true;
            }
            refreshItem(itemObj, item);
            // The first material is auto-clicked, which previews its product and fills the
            // ingredient list.
            if (i == 0&&mSelectItem==null)
            {
                hasSelect = true;
                clickItem(itemObj.transform, item);
            }
        }
        mEquipedList.GetComponent<UIGrid>().Reposition();
        
        all_options[0].Clear();
        for (int i = 0; i < mEquipedList.childCount; i++)
        {
            all_options[0].Add(mEquipedList.GetChild(i));
        }
        if (!hasSelect)
        {
            mSelectItem = null;
            mSelectItemData = null;
        }
        // The selected material's product is already shown by clickItem; only an empty list hides the panels.
        if (mSelectItemData == null)
        {
            refreshInfoPanel(null);
        }
        // Runs even after clickItem already did, so an empty list still leaves the make button
        // disabled.
        refreshMaterialList();
        mTips.gameObject.SetActive(true);
        // Shows the empty marker only when no material is held.
        mTips.text = itemList.Count == 0 ? "(空)" : string.Empty;

        mEquipedList.parent.GetComponent<UIScrollView>().ResetPosition(); 
        resetGridOption(0);
        mEquipedList.parent.GetComponent<UIScrollView>().ResetPosition(); 
    }

    public void clickItem(Transform item, ItemInfo itemData)
    {
        if (mSelectItem != null)
        {
            mSelectItem.Find("SelectSprite").gameObject.SetActive(false);
        }
        mSelectItem = item;
        mSelectItemData = itemData;
        mSelectItem.Find("SelectSprite").gameObject.SetActive(true);
        mClickFlag = true;
        // Every listed material needs a make config, because its MakeGoods is read directly to
        // build a one-unit preview of the product.
        GoodsMakeConfigGoods from = EquipConfigData.getInstance().getMakeConfigById(mSelectItemData.Id);
        ItemInfo toItemInfo = itemManager.createNewItem(from.MakeGoods, 1);
        refreshInfoPanel(toItemInfo);
        refreshMaterialList();
    }

    private void refreshInfoPanel(ItemInfo itemData)
    {
        // The product info panel and the ingredient panel are shown or hidden together.
        if (itemData != null)
        {
            mItemInfo.gameObject.SetActive(true);
            refreshItemInfo(transform.Find("MainPanel/InfoPanel"), itemData);
            mListPanel.gameObject.SetActive(true);
        }
        else
        {
            mItemInfo.gameObject.SetActive(false);
            mListPanel.gameObject.SetActive(false);
        }
    }

    public void refreshMaterialList()
    {
        // Group 1 is emptied first and gets the make button back only if everything is affordable.
        all_options[1].Clear();
        if (mSelectItemData != null)
        {
            GoodsMakeConfigGoods from = EquipConfigData.getInstance().getMakeConfigById(mSelectItemData.Id);
            PlayerInfo playerInfo = GamePlayerManager.getInstance().CurPlayer;
            #region refresh material list
            clearListChildGameObjects(mItemList);
            // Each ingredient gets one row showing owned/needed. Owning 1 of a needed 2 shows 1/2
            // in red and clears the flag, so the button stays disabled.
            for (int i = 0; i < from.ExchangeGoods.Length; i++)
            {
                int needId = from.ExchangeGoods[i].Id;
                int needNum = from.ExchangeGoods[i].Num;
                int ownNum = itemManager.getSameItemNum(needId);
                ItemInfo needItem = itemManager.createNewItem(needId, 1);
                GameObject tempObj = addChildGameObject(mItemList, "prefab/ui/public/StrengthenItem", string.Format("EquipItem{0}", i));
                // The icon is set only when the ingredient has one.
                if (needItem.icon != null)
                {
                    setChildSpriteName(tempObj.transform, "Icon", ColorManager.getIconSpriteByQuality(needItem.icon, needItem.Quality), false);
                }
                setChildLabelText(tempObj.transform, "NameLabel", needItem.Name);
                setChildLabelColor(tempObj.transform, "NameLabel", ColorManager.getColorByQuality(needItem.Quality));
                setChildLabelText(tempObj.transform, "CountLabel", ownNum.ToString() + "/" + needNum.ToString());
                setChildLabelColor(tempObj.transform, "CountLabel", ColorManager.getColorByQuality(needItem.Quality));
                if (ownNum < needNum)
                {
                    setChildLabelColor(tempObj.transform, "CountLabel", ColorManager.Red);
                }
                else
                {
                    setChildLabelColor(tempObj.transform, "CountLabel", ColorManager.White);
                }

                if (needNum > ownNum)
                {
                    mClickFlag = false;
                }
            }
            mItemList.GetComponent<UIGrid>().Reposition();

            // The gold cost turns red when it exceeds the player's gold; the other currency's
            // value is blanked.
            mNeedGold = from.PriceGold;
            setChildLabelText("MainPanel/ListPanel/LingShi/Value", mNeedGold.ToString());
            setChildLabelText("MainPanel/ListPanel/ShenShi/Value", string.Empty);
            Transform t = transform.Find("MainPanel/ListPanel");
            if (mNeedGold > playerInfo.mGold)
            {
                setChildLabelColor(t, "LingShi/Value", ColorManager.Red);
            }
            else
            {
                setChildLabelColor(t, "LingShi/Value", ColorManager.White);
            }

            if (mNeedGold > playerInfo.mGold || mNeedRmd > playerInfo.mPriceRmb)
            {
                mClickFlag = false;
            }
            #endregion

            if (!mClickFlag)
            {
                mEquipBtn.isEnabled = false;
            }
            else
            {
                mEquipBtn.isEnabled = true;
                all_options[1].Add(mEquipBtn.transform);
            }
        }
        else
        {
            // Without a selection, the button is disabled.
            mEquipBtn.isEnabled = false;
        }
    }

    public void clickForgeBtn()
    {
        // Relies on the button being enabled only when refreshMaterialList found enough gold and
        // enough of every ingredient.
        if (mSelectItemData != null)
        {
            // The selected item goes to useProps before the recipe's ingredients are deleted.
            itemManager.useProps(mSelectItemData);
            GoodsMakeConfigGoods from = EquipConfigData.getInstance().getMakeConfigById(mSelectItemData.Id);
            for (int i = 0; i < from.ExchangeGoods.Length; i++)
            {
                int needId = from.ExchangeGoods[i].Id;
                int needNum = from.ExchangeGoods[i].Num;
                itemManager.deleteItem(needId, needNum);
            }
            GameTaskManager.getInstance().taskUseFunction("propsForge");
            GamePlayerManager.getInstance().CurPlayer.addGold(-from.PriceGold);
            // Adds the recipe's Num of the product; Num 2 puts two units in the bag.
            itemManager.addItemInBag(from.MakeGoods, from.Num);
            GoodsConfigGoods toConfig = EquipConfigData.getInstance().getGoodsById(from.MakeGoods);
            UIManager.getInstance().showTips(String.Format(StringDefine.GET_ITEM_TIPS, toConfig.Name), Color.yellow);
            // Rebuilding reselects the first material and recounts every ingredient.
            initPanel();
            refreshRoleAttr();
            finishTips(transform.Find("TipsPanel/FinishTips"));

        }
    }

    public void close()
    {
        closePanel();
    }
    #endregion


}
