/*
 * Lists items of the two material types and lets the player select one. A selection shows the item
 * its recipe makes, each required material as owned/needed, and the gold price. The forge button
 * spends the selected item, the recipe materials and the gold, and adds the crafted product.
 * initPanel rebuilds the list, auto-selects the first row through clickItem, and then runs
 * refreshMaterialList again. mClickFlag connects the steps: clickItem sets it, and
 * refreshMaterialList clears it on any shortfall and uses it to enable the button.
 */
using System.Collections.Generic;
using UnityEngine;
using Schemas;


public class ForgePanel : RoleInfoPanel 
{

    public static ForgePanel instance;

    private static Transform mItemList;
    private static Transform mEquipedList;
    private static Transform mSelectItem;
    private static ItemInfo mSelectItemData;

    private Transform mListPanel;
    private Transform mItemInfo;
    private UIButton mEquipBtn;
    private UILabel mTips;

    private int mNeedGoodId;
    private int mNeedNum;
    private int mNeedRmd;
    private int mNeedGold;

    /// <summary>
    /// Set true by clickItem and cleared by refreshMaterialList when a material or currency falls
    /// short; it decides whether the forge button is enabled.
    /// </summary>
    private bool mClickFlag = false;
    /// <summary>
    /// Only items of these two material types are listed.
    /// </summary>
    private ItemType[] mTypes = new ItemType[2] { ItemType.WeaponMaterial, ItemType.MagicMateerial };


	void Start()
	{
	}

	void Update ()
	{
        onUpdate();
        HelpPanelControl.instance.HelpSkip(transform.name);
	}

	public static void closePanel()
	{
		UIManager.getInstance().activePanel("ForgePanel", false,false, false,false);
	}

	public static void openPanel()
	{
		UIManager.getInstance().activePanel("ForgePanel", true ,false, false, false);
	}	


	void Awake()
	{
		instance = this;
	}

	public override void activePanel()
	{
        mCloseScript = "ForgePanelAction";
        base.activePanel();    
        SoundManager.getInstance().play("openUI");


        mItemList = transform.Find("MainPanel/ListPanel/ScrollView/Grid");
        mEquipedList = transform.Find("MainPanel/ForgeList/ScrollView/Grid");
        mListPanel = transform.Find("MainPanel/ListPanel");
        mItemInfo = transform.Find("MainPanel/InfoPanel");
        mEquipBtn = transform.Find("MainPanel/ForgeBtn").GetComponent<UIButton>();

        mTips = transform.Find("MainPanel/ForgeList/Tips").GetComponent<UILabel>();

        // Two option groups: 0 holds the material rows, 1 the forge button when it can be pressed.
        resizeOptions(2);
		initPanel();
        initScrollViewInfo(0, mEquipedList,3);
        Time.timeScale = 0;
	}

    public override void deactivePanel()
    {
        base.deactivePanel();
        Time.timeScale = Game.timeScale;
    }

	public void initPanel()
	{
        clearListChildGameObjects(mEquipedList);
        clearListChildGameObjects(mItemList);
        mSelectItem = null;
        mSelectItemData = null;
        List<ItemInfo> itemList = itemManager.getItemListByType(mTypes);

        for (int curIndex = 0; curIndex < itemList.Count; curIndex++)
        {
            ItemInfo itemdata = itemList[curIndex];
            GameObject go = addChildGameObject(mEquipedList, "prefab/ui/public/EquipItem2", string.Format("EquipItem{0}", curIndex));

            ForgeItemAction action = go.GetComponent<ForgeItemAction>();
            if (action == null)
            {
                action = go.AddComponent<ForgeItemAction>();
            }
            action.itemData = itemdata;
            action.localFlag = false;

            refreshItem(go, itemdata);

            // The first row is auto-selected; clickItem fills the info panel and material list for
            // it.
            if (curIndex == 0)
            {
                clickItem(go.transform, itemdata);
            }
        }

        mEquipedList.GetComponent<UIGrid>().Reposition();

        all_options[0].Clear();
        for (int i = 0; i < mEquipedList.childCount; i++)
        {
            all_options[0].Add(mEquipedList.GetChild(i));
        }

        // The selected material's product is already shown by clickItem; only an empty list hides the panels.
        if (mSelectItemData == null)
        {
            refreshInfoPanel(null);
        }
        // Runs even with no selection, where its else branch disables the button and empties
        // option group 1. With a selection it repeats the check clickItem already made, without
        // resetting mClickFlag.
        refreshMaterialList();

        mTips.gameObject.SetActive(true);
        this.mTips.text = itemList.Count == 0 ? "(空)" : string.Empty;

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


        // Reset before refreshMaterialList so each selection is judged afresh.
        mClickFlag = true;

        // The info panel shows what the recipe produces, built as a one-unit display instance of
        // MakeGoods, not the selected material itself.
        GoodsMakeConfigGoods configGoodsData = EquipConfigData.getInstance().getMakeConfigById(mSelectItemData.Id);
       

        ItemInfo newIteData = itemManager.createNewItem(configGoodsData.MakeGoods, 1);

        refreshInfoPanel(newIteData);
        refreshMaterialList();
    }

    private void refreshInfoPanel( ItemInfo itemData)
    {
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
        if(mSelectItemData != null)
        { 
            GoodsMakeConfigGoods configGood =EquipConfigData.getInstance().getMakeConfigById(mSelectItemData.Id);
            PlayerInfo playerData = GamePlayerManager.getInstance().CurPlayer;
            clearListChildGameObjects(mItemList);
            
            for (int i = 0; i < configGood.ExchangeGoods.Length; i++)
            {
                int Id = configGood.ExchangeGoods[i].Id;
                int num = configGood.ExchangeGoods[i].Num;
                // Owned count against required count, shown as owned/needed: owning 1 of 3 shows
                // 1/3 in red and clears mClickFlag.
                int hasNum = itemManager.getSameItemNum(Id);
               
                ItemInfo data = itemManager.createNewItem(Id, 1);

                GameObject resourceGo = addChildGameObject(mItemList, "prefab/ui/public/StrengthenItem", string.Format("EquipItem{0}", i));

                if(data.icon != null)
                {
                    setChildSpriteName(resourceGo.transform, "IconSprite", ColorManager.getIconSpriteByQuality(data.icon, data.Quality), false);
                }

                setChildLabelText(resourceGo.transform, "NameLabel", data.Name);
                setChildLabelColor(resourceGo.transform, "NameLabel", ColorManager.getColorByQuality(data.Quality));
                setChildLabelText(resourceGo.transform, "CountLabel", hasNum.ToString() + "/" + num.ToString());
                if(hasNum < num)
                {
                    setChildLabelColor(resourceGo.transform, "CountLabel", ColorManager.Red);
                }
                else
                {
                    setChildLabelColor(resourceGo.transform, "CountLabel", ColorManager.White);
                }

                if(num > hasNum)
                {
                    mClickFlag = false;
                }


            }
            mItemList.GetComponent<UIGrid>().Reposition();

            // The forge price is the config's full gold price, unlike the reduced explode fee.
            mNeedGold = configGood.PriceGold ;

            setChildLabelText("MainPanel/ListPanel/LingShi/Value", mNeedGold.ToString());
            setChildLabelText("MainPanel/ListPanel/ShenShi/Value", string.Empty);
            if (mNeedGold > playerData.mGold )
            {
                setChildLabelColor(transform.Find("MainPanel/ListPanel"), "LingShi/Value", ColorManager.Red);
            }
            else
            {
                setChildLabelColor(transform.Find("MainPanel/ListPanel"), "LingShi/Value", ColorManager.White);
            }

            // A gold shortfall, such as price 100 with 80 gold, or mNeedRmd above the player's
            // mPriceRmb, also blocks forging.
            if (mNeedGold > playerData.mGold || mNeedRmd > playerData.mPriceRmb)
            {
                mClickFlag = false;
            }


            all_options[1].Clear();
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
            all_options[1].Clear();
            mEquipBtn.isEnabled = false;
        }
     
    }

    /// <summary>
    /// Performs the recipe without recounting materials or gold; the button is enabled only when
    /// refreshMaterialList found them sufficient. It passes the selected item to useProps, deletes
    /// each recipe material by its required count, charges PriceGold and adds configGood.Num of the
    /// product.
    /// </summary>
    public void clickForgeBtn()
    {
        if (mSelectItemData != null)
        {

            itemManager.useProps(mSelectItemData);


            GoodsMakeConfigGoods configGood = EquipConfigData.getInstance().getMakeConfigById(mSelectItemData.Id);

            for (int i = 0; i < configGood.ExchangeGoods.Length; i++)
            {
                int Id = configGood.ExchangeGoods[i].Id;
                int num = configGood.ExchangeGoods[i].Num;
               

                itemManager.deleteItem(Id, num);
            }

            // Reports a forge to the task system.
            GameTaskManager.getInstance().taskUseFunction("Forge");
            GamePlayerManager.getInstance().CurPlayer.addGold(-configGood.PriceGold);

            itemManager.addItemInBag(configGood.MakeGoods, configGood.Num);

            GoodsConfigGoods goodData = EquipConfigData.getInstance().getGoodsById(configGood.MakeGoods);

            UIManager.getInstance().showTips(string.Format(StringDefine.GET_ITEM_TIPS, goodData.Name), Color.yellow);
            
            // Rebuilds the list from the new inventory, which reselects the first material row.
            initPanel();
            refreshRoleAttr();
            finishTips(transform.Find("TipsPanel/FinishTips"));
        }

        
    }

    public void close()
    {
        ForgePanel.closePanel();
    }

    
}
