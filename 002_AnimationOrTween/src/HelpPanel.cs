/*
 * Builds an in-game help screen from HelpConfig. The left list has one entry per config record,
 * and the right list shows the Head and SuggestContent pairs of the chosen record.
 * HelpPanelControl opens it from another panel when the "y" key is released. It then selects the
 * record whose position matches that panel's name, closes that panel and keeps its name in the
 * static oldPanel so the help screen's close paths can reopen it. HelpPanelItemAction sits on each
 * list entry and sends clicks to choose and clickEquipedItem through the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using System;

using UnityEngine;
using Schemas;

/// <summary>
/// Awake stores the last woken HelpPanel in instance, and HelpPanelControl and the item actions
/// reach the panel only through it.
/// </summary>
public class HelpPanel : RoleInfoPanel
{
    protected HelpConfigContent content;
    protected HelpConfigContentSecondaryContent secondaryContent;

    public static HelpPanel instance = null;

    /// <summary>
    /// These selection fields are static, so they outlive the panel object and are shared by every
    /// HelpPanel.
    /// </summary>
    private static Transform mSelectItem;
    private static Transform mSelectEquiped;
    private static ItemInfo mSelectItemData;
    private static ItemInfo mSelectEquipedData;
    private static int mSelectIndex;

    private void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        base.onUpdate();

    }


    public static void openPanel()
    {
        UIManager.getInstance().activePanel("HelpPanel", true);
    }

    public static void closePanel()
    {
        UIManager.getInstance().activePanel("HelpPanel", false);
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
        // Restores the game speed that was set to zero when the help screen opened.
        Time.timeScale = Game.timeScale;
    }

    public override void activePanel()
    {

        // The name matches HelpPanelAction in this file, whose OnClick handles the close button.
        mCloseScript = "HelpPanelAction";

        base.activePanel();

        SoundManager.getInstance().play("openUI");

        // Option list 0 holds the record entries and list 1 holds the description rows that choose
        // fills.
        resizeOptions(2);
        initScrollViewInfo(0, transform.Find("MainPanel/ItemList/ScrollView/Grid"), 4);
        // showContent ends by choosing record 0, so the panel opens on the first record unless
        // HelpPanelControl chooses another one afterwards.
        showContent();
        // Pauses the game like the other menu panels, also when opened from the main menu.
        Time.timeScale = 0f;
    }
    #region  添加小助手列表
        /// <summary>
        /// 显示简要信息
        /// </summary>
        public void showContent()
        {

            Transform parent = transform.Find("MainPanel/ItemList/ScrollView/Grid");

            // Old entries are cleared first, and option list 0 is emptied, so repeated activations
            // do not stack duplicates.
            clearListChildGameObjects(parent);
            //增加简要信息
            all_options[0].Clear();
            for (int i = 0; i < HelpConfig.getInstance().GetAll().Length; i++)
            {
           
                GameObject listItem = addChildGameObject(parent,
                             "prefab/ui/public/HelpItem", string.Format("HelpItem{0:}", i));
                listItem.transform.localPosition = Vector3.zero;
                listItem.transform.localScale = Vector3.one;

                HelpPanelItemAction action = listItem.AddComponent<HelpPanelItemAction>();
                // clickEquipedItem later copies this index into mSelectIndex.
                action.index = i;
                action.updateContent(HelpConfig.getInstance().GetAll()[i]);
                all_options[0].Add(listItem.transform);

            }

            // This assumes at least one record exists; with none, the [0] index throws.
            choose(HelpConfig.getInstance().GetAll()[0].Name);
        }
        #endregion
    #region  添加具体介绍显示
        public void choose(string name)
        {
            // Resetting the scroll panel position, the grid origin at (-260, 150) and the clip
            // offset returns the description view to its top before the new rows are added, so a
            // record chosen after scrolling does not open part-way down.
            Transform parent = transform.Find("MainPanel/DescList/ScrollView/Grid");
            parent.parent.transform.localPosition = Vector3.zero;
            parent.transform.localPosition = new Vector3(-260, 150, 0);
            parent.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
    
            clearListChildGameObjects(parent);
            initScrollViewInfo(1, parent, 3);
            int countCnt =HelpConfig.getInstance().getHelpConfigByName(name).SecondaryContent.Length;
            all_options[1].Clear();
            for (int i = 0; i < countCnt ; i++)
            {
        
                GameObject listItem = addChildGameObject(parent,
                             "prefab/ui/public/HelpDesc", string.Format("HelpDesc{0:000}", i));

                listItem.transform.localScale = Vector3.one;
                // Rows are laid out by hand 150 units apart, starting at y = 100: row 0 sits at
                // 100, row 1 at -50 and row 2 at -200.
                listItem.transform.localPosition = new Vector3(0,-i*150+100,0);
                listItem.transform.FindChild("DescLabel").GetComponent<UILabel>().text = HelpConfig.getInstance().getHelpConfigByName(name).SecondaryContent[i].Head;
                listItem.transform.FindChild("DescValue").GetComponent<UILabel>().text = HelpConfig.getInstance().getHelpConfigByName(name).SecondaryContent[i].SuggestContent;
                all_options[1].Add(listItem.transform);
            }
        }
        #endregion

        /// <summary>
        /// Hides the previous entry's Panel/SelectSprite before showing the new one, so at most one
        /// entry stays highlighted. The item must carry a HelpPanelItemAction, whose index is
        /// stored.
        /// </summary>
        public void clickEquipedItem(Transform item, ItemInfo itemData)
        {
            if (mSelectEquiped != null)
            {
                mSelectEquiped.Find("Panel/SelectSprite").gameObject.SetActive(false);
            }

            mSelectEquiped = item;
            mSelectEquipedData = itemData;
            HelpPanelItemAction action = mSelectEquiped.GetComponent<HelpPanelItemAction>();
            mSelectIndex = action.index;
            mSelectEquiped.Find("Panel/SelectSprite").gameObject.SetActive(true);

        }

        /// <summary>
        /// This closes the help panel first and then reopens the remembered panel; the close button
        /// does the same two steps in the other order.
        /// </summary>
        public void close()
        {
            closePanel();
            HelpPanelControl.OpenPanel(HelpPanelControl.oldPanel);
        }




}



///////////////////////////Sub Panel Action////////////////////////
public class HelpPanelAction : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Only objects whose name contains CloseButton react.
    /// </summary>
    void OnClick()
    {
        string name = transform.name;

        if (name.Contains("CloseButton"))  {
            HelpPanelControl.OpenPanel(HelpPanelControl.oldPanel);
            HelpPanel.closePanel();

        }
    }
}









public class HelpPanelControl : MonoBehaviour
{
    public static HelpPanelControl instance;
    /// <summary>
    /// Holds the name of the panel that help was opened from; an empty value means there is nothing
    /// to return to.
    /// </summary>
    public static String oldPanel = String.Empty;
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization 
    void Start()
    {


    }


    // Update is called once per frame
    void Update()
    {
  
    }
    /// <summary>
    /// Coroutine started by HelpSkip. activePanel itself shows record 0, so the choose after the
    /// one-frame yield is what leaves panelName's record on screen, or record 0 when no record
    /// matches that position.
    /// </summary>
    IEnumerator actionOpen(String panelName)
    {
        HelpPanel.openPanel();
        yield return null;

        if (HelpConfig.getInstance().getHelpConfigByPosition(panelName) != null)
        {
            String name = HelpConfig.getInstance().getHelpConfigByPosition(panelName).Name;
            HelpPanel.instance.choose(name);
        }
        else
        {
            HelpPanel.instance.choose(HelpConfig.getInstance().GetAll()[0].Name);
        }
        // MemoryPanel closes the calling panel, and MagicPanel and PropsPanel restore
        // Game.timeScale in their deactivePanel, so the pause has to be set again after it.
        MemoryPanel(panelName);
        Time.timeScale = 0f;
        
    }
/// <summary>
/// 打开需要显示面板
/// </summary>
/// <param name="panelName"></param>
    public void HelpSkip(String panelName)
    {
        // Called every frame from the Update of MagicPanel and PropsPanel with their own names;
        // the coroutine starts only on a frame where the "y" key is released.
        if (RocketPad.getInstance().isKeyUp("y") )
        {
            StartCoroutine(actionOpen(panelName));
        }
    }

    /// <summary>
    /// 关闭原来显示的面板
    /// </summary>
    /// <param name="panelName"></param>
    private void ClosePanel(String panelName)
    {
        UIManager.getInstance().activePanel(panelName, false);
    

    }
    /// <summary>
    /// 打开需要显示面板
    /// </summary>
    /// <param name="panelName"></param>
    public static void OpenPanel(String panelName)
    {
        if (panelName != String.Empty)
        {
            UIManager.getInstance().activePanel(panelName, true);
            // Reopened once; help opened later from the menu has no panel behind it.
            oldPanel = String.Empty;
        }
    }
    /// <summary>
    /// Hides the calling panel and records its name, so the help panel's close paths can reopen it
    /// through OpenPanel.
    /// </summary>
    private void MemoryPanel(String panel)
    {
        ClosePanel(panel);
        oldPanel = panel;
    }
}





public class HelpPanelItemAction : MonoBehaviour
{
    public ItemInfo itemData;
    public int index;
    /// <summary>
    /// Set by updateContent; OnClick passes its Name to choose, so updateContent must run before
    /// any click.
    /// </summary>
    private HelpConfigContent content;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }

    public void updateContent(HelpConfigContent content)
    {
        this.content = content;
        PanelBase.setChildLabelText(transform, "Panel/Name", content.Name);

    }

    void OnClick()
    {
        HelpPanel.instance.choose(this.content.Name);
        HelpPanel.instance.clickEquipedItem(transform, itemData);
  
    }
}
