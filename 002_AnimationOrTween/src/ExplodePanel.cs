/*
 * Lists the items of the current backpack type (equipment or magic) that are not worn and lets the
 * player select one. It shows that item's material yield as a min~max range together with a gold
 * fee. The explode button charges the fee, removes one unit of the item, and adds a random amount
 * of each material. initPanel rebuilds the list and auto-selects the first row through clickItem,
 * which runs refreshInfoPanel and then refreshMaterialList. Selection is static and reset on every
 * rebuild.
 */
using System;
using UnityEngine;
using Schemas;


public class ExplodePanel : RoleInfoPanel
{
    public static ExplodePanel instance;

    private static Transform mItemList;
    private static Transform mEquipedList;
    private static Transform mSelectItem;
    private static ItemInfo mSelectItemData;
    /// <summary>
    /// Static, and reset to Equip on each activePanel; the tab toggles change it through
    /// refreshPanel.
    /// </summary>
    private static BackpackType mCurType = BackpackType.Equip;

    private Transform mListPanel;
    private Transform mItemInfo;
    private UIButton mEquipBtn;
    private UILabel mTips;

    private int mNeedGoodId;
    private int mNeedNum;
    private int mNeedRmd;
    private int mNeedGold;

    private int mMinNum;
    private int mMaxNum;

    private bool mClickFlag = false;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        onUpdate();
        HelpPanelControl.instance.HelpSkip(transform.name);
    }

    public static void closePanel()
    {
        UIManager.getInstance().activePanel("ExplodePanel", false, false, false, false);
    }

    public static void openPanel()
    {
        UIManager.getInstance().activePanel("ExplodePanel", true, false, false, false);
    }

    void Awake()
    {
        instance = this;
    }

    public override void activePanel()
    {
        mCloseScript = "ExplodePanelAction";
        base.activePanel();    
        SoundManager.getInstance().play("openUI");


        mItemList = transform.Find("MainPanel/ListPanel/ScrollView/Grid");
        mEquipedList = transform.Find("MainPanel/ExplodeList/ScrollView/Grid");
        mListPanel = transform.Find("MainPanel/ListPanel");
        mItemInfo = transform.Find("MainPanel/InfoPanel");
        mEquipBtn = transform.Find("MainPanel/ExplodeBtn").GetComponent<UIButton>();

        mTips = transform.Find("MainPanel/ExplodeList/Tips").GetComponent<UILabel>();

        // Two option groups: 0 holds the item rows, 1 the explode button when it can be pressed.
        // The two tab toggles are registered as top categories.
        resizeOptions(2);
        top_cats.Add(transform.Find("MainPanel/TabGrid/EquipToggle"));
        top_cats.Add(transform.Find("MainPanel/TabGrid/MagicToggle"));

        mCurType = BackpackType.Equip;

        initPanel();
        initScrollViewInfo(0, mItemList,6);
        // Game time is frozen while the panel is open and restored in deactivePanel.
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
        // The selection is dropped on each rebuild; the loop selects the first listed row again.
        mSelectItem = null;
        mSelectItemData = null;
        int addCount = 0;
        for (int curIndex = 0; curIndex < itemManager.getItemListByType(mCurType).Count; curIndex++)
        {
            ItemInfo itemdata = itemManager.getItemListByType(mCurType)[curIndex];
            // Worn items are left out. Row names keep the source index, so a skipped item leaves a
            // gap such as EquipItem0 followed by EquipItem2.
            if (itemdata.local == LocalType.Role)
            {
                continue;
            }

            GameObject go = addChildGameObject(mEquipedList, "prefab/ui/public/EquipItem2", string.Format("EquipItem{0}", curIndex));

            ExplodeItemAction action = go.GetComponent<ExplodeItemAction>();
            if (action == null)
            {
                action = go.AddComponent<ExplodeItemAction>();
            }
            action.itemData = itemdata;
            action.localFlag = false;

            refreshItem(go, itemdata);

            // addCount counts only listed rows, so the first non-worn item is selected even when
            // earlier entries were skipped.
            if (addCount == 0)
            {
                clickItem(go.transform, itemdata);
            }
            addCount++;
        }


        
        mEquipedList.GetComponent<UIGrid>().Reposition();

        all_options[0].Clear();
        for (int i = 0; i < mEquipedList.childCount; i++)
        {
            all_options[0].Add(mEquipedList.GetChild(i));
        }

        // The selected item is already shown by clickItem, its button checked against the fee; only an empty list hides the panels.
        if (mSelectItemData == null)
        {
            refreshInfoPanel(null);
        }

        mTips.gameObject.SetActive(true);
        // The count includes worn items, so the placeholder appears only when the type has no
        // items at all.
        this.mTips.text = itemManager.getItemListByType(mCurType).Count == 0 ? "(空)" : string.Empty;
        // Scrolls the list back to its start after the rows change.
        mEquipedList.parent.GetComponent<UIScrollView>().ResetPosition();

    }

    /// <summary>
    /// Called by the tab toggles; switches the listed backpack type and rebuilds from scratch.
    /// </summary>
    public void refreshPanel(BackpackType type)
    {
        mCurType = type;
        initPanel();
    }

    /// <summary>
    /// Shows or hides the info and list panels together and enables the explode button only when an
    /// item is selected. refreshMaterialList runs after this and may disable the button again.
    /// </summary>
    private void refreshInfoPanel(ItemInfo itemData)
    {
        all_options[1].Clear();
        if (itemData != null)
        {
            mItemInfo.gameObject.SetActive(true);
            refreshItemInfo(transform.Find("MainPanel/InfoPanel"), itemData);
            mListPanel.gameObject.SetActive(true);
            mEquipBtn.isEnabled = true;
            all_options[1].Add(transform.Find("MainPanel/ExplodeBtn"));
        }
        else
        {
            mItemInfo.gameObject.SetActive(false);
            mListPanel.gameObject.SetActive(false);
            mEquipBtn.isEnabled = false;
        }
    }

    public void refreshMaterialList()
    {
        if (mSelectItemData != null)
        {
            // The yield table comes from the dismantle config for the selected item's id.
            GoodsMakeConfigGoods configGood = EquipConfigData.getInstance().getUnMakeConfigById(mSelectItemData.Id);
            PlayerInfo playerData = GamePlayerManager.getInstance().CurPlayer;
            clearListChildGameObjects(mItemList);

            for (int i = 0; i < configGood.ExchangeGoods.Length; i++)
            {

                int maxNum = configGood.ExchangeGoods[i].Num;
                // The displayed yield is 50% to 75% of the configured amount, floored: Num 10
                // gives 5~7, and Num 2 gives 1~1.
                int minNum = Mathf.FloorToInt(maxNum * 50 /100f);
                int endNum = Mathf.FloorToInt(maxNum * 75/100f);
                // Materials whose upper bound floors to 0, such as Num 1, are left out of the
                // list.
                if (endNum == 0)
                {
                    continue;
                }
                int Id = configGood.ExchangeGoods[i].Id;


                // A one-unit item instance used only for its icon, name and quality.
                ItemInfo data = itemManager.createNewItem(Id, 1);

                GameObject resourceGo = addChildGameObject(mItemList, "prefab/ui/public/StrengthenItem", string.Format("EquipItem{0}", i));

                if (data.icon != null)
                {
                    setChildSpriteName(resourceGo.transform, "Icon", ColorManager.getIconSpriteByQuality(data.icon, data.Quality), false);
                }

                setChildLabelText(resourceGo.transform, "NameLabel", data.Name);
                setChildLabelColor(resourceGo.transform, "NameLabel", ColorManager.getColorByQuality(data.Quality));
                setChildLabelText(resourceGo.transform, "CountLabel", minNum.ToString() + "~" + endNum.ToString());

            }
            mItemList.GetComponent<UIGrid>().Reposition();
           
            // The fee is 20% of the config's gold price with integer division: PriceGold 250 gives
            // 50, and PriceGold 4 gives 0.
            mNeedGold = configGood.PriceGold * 2 / 10;
            setChildLabelText("MainPanel/ListPanel/LingShi/Value", mNeedGold.ToString());
            setChildLabelText("MainPanel/ListPanel/ShenShi/Value", " ");
          
           
            Transform listPanel = transform.Find("MainPanel/ListPanel");


            if (mNeedGold > playerData.mGold)
            {
                setChildLabelColor(listPanel, "LingShi/Value", ColorManager.Red);
            }
            else
            {
                setChildLabelColor(listPanel, "LingShi/Value", ColorManager.White);
            }


      

            // The button and option group 1 are rebuilt from the fee check, replacing what
            // refreshInfoPanel set.
            all_options[1].Clear();
            if (mNeedGold > playerData.mGold )
            {
                mEquipBtn.isEnabled = false;
            }
            else
            {
                mEquipBtn.isEnabled = true;
                 all_options[1].Add(mEquipBtn.transform);
            }
            
        }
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
        

        // Order matters: refreshInfoPanel enables the button, and refreshMaterialList then
        // disables it if the fee exceeds the player's gold.
        refreshInfoPanel(mSelectItemData);
        refreshMaterialList();
    }

    

    /// <summary>
    /// Charges mNeedGold as last computed by refreshMaterialList for this selection and removes one
    /// unit of the item by id. No balance is checked here, because the button is enabled only when
    /// the fee is affordable.
    /// </summary>
    public void clickExplodeBtn()
    {
        if(mSelectItemData != null)
        {
            GamePlayerManager.getInstance().CurPlayer.addGold(-mNeedGold);
            itemManager.deleteItem(mSelectItemData.Id, 1);

            GoodsMakeConfigGoods configGood = EquipConfigData.getInstance().getUnMakeConfigById(mSelectItemData.Id);

            for (int i = 0; i < configGood.ExchangeGoods.Length; i++)
            {

                // Recomputes the same 50% to 75% range shown in the list and skips the same zero
                // entries.
                int maxNum = configGood.ExchangeGoods[i].Num;
                int minNum = Mathf.FloorToInt(maxNum * 50 / 100f);
                int endNum = Mathf.FloorToInt(maxNum * 75 / 100f);

                if (endNum == 0)
                {
                    continue;
                }
                // Unity's integer Random.Range excludes its upper bound, so endNum + 1 yields
                // minNum to endNum, the range shown.
                int num = UnityEngine.Random.Range(minNum, endNum + 1);
                int Id = configGood.ExchangeGoods[i].Id;



                // Adds the rolled amount one unit at a time; for example Num 10 rolls 5, 6 or 7.
                for (int j = 0; j < num; j++)
                {
                    itemManager.addItemInBag(Id, 1);
                }

                GoodsConfigGoods goodData = EquipConfigData.getInstance().getGoodsById(Id);

                // Shows one tip per material, with the rolled count appended to its name.
                UIManager.getInstance().showTips(string.Format(StringDefine.GET_ITEM_TIPS, goodData.Name + "X" + num), Color.yellow);

            }
            // Reports a dismantle to the task system, then rebuilds the list, which reselects the
            // first remaining item.
            GameTaskManager.getInstance().taskUseFunction("Splitgoods");
            initPanel();
            refreshRoleAttr();

            finishTips(transform.Find("TipsPanel/FinishTips"));
        }
        
    }

    public void close()
    {
        ExplodePanel.closePanel();
    }

  
}
