/*
 * Shows the player's tasks in three categories (0 story, 1 grow-up, 2 daily), fills a detail area
 * for the selected entry, and submits finished tasks for their reward. activePanel collects the
 * tab transforms, builds category 0 and pauses scaled time; deactivePanel restores Game.timeScale.
 * initPanel resets the list and selection, calls the matching init*Panel builder, which adds one
 * TaskItem prefab with a TaskPanelItemAction per task, then selects the first row. select reads
 * the cat field to pick the config lookup and the show*Info method, which enables the reward
 * button only for finished tasks. reward commits the current task and rebuilds the same category.
 */
using UnityEngine;
using Schemas;

public class TaskPanel : RoleInfoPanel
{

	/// <summary>
	/// Overwritten by every Awake; row and button scripts reach the panel through it, so it refers
	/// to the most recently awakened panel.
	/// </summary>
	public static TaskPanel instance;

	/// <summary>
	/// TaskInfo of the selected row. It is null after initPanel until select runs, and reward does
	/// nothing while it is null.
	/// </summary>
	protected TaskInfo currentTask;

	/// <summary>
	/// Row whose SelectSprite child is shown. select hides this one before showing the new one.
	/// </summary>
	protected Transform currentTrans;

	/// <summary>
	/// Active category, set only by initPanel. select and reward branch on it, so it must match the
	/// rows currently in the grid.
	/// </summary>
	protected int cat;

	// Use this for initialization
	void Start () {
	}

	void Awake()
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update ()
	{
		onUpdate();
		// Each frame the help panel is given this object's name.
		HelpPanelControl.instance.HelpSkip (transform.name);
	}

	public static void openPanel()
	{
		UIManager.getInstance().activePanel("TaskPanel",true);
	}
	
	public static void closePanel()
	{
		UIManager.getInstance().activePanel("TaskPanel",false);
	}

	public override void activePanel()
	{
		// Assigned before base.activePanel() so whatever the base does with mCloseScript already
		// sees TaskPanelAction.
		mCloseScript = "TaskPanelAction";

		base.activePanel ();
		SoundManager.getInstance().play("openUI",false);
		// Two option groups are used below: group 0 holds the list rows and group 1 holds the
		// reward button when it can be pressed.
		resizeOptions(2);
		Transform t = transform.Find("MainPanel/TabGrid");
		for(int i = 0 ; i < t.childCount ; i++)
		{
			top_cats.Add(t.GetChild(i));
		}
		// Opening the panel always starts on the story tab.
		initPanel(0);
		initScrollViewInfo(0,transform.Find("MainPanel/TaskList/ScrollView/Grid"),5);
		// A timeScale of 0 pauses scaled time while the panel is open; deactivePanel sets it back
		// to Game.timeScale.
		Time.timeScale = 0;

	}

	public override void deactivePanel()
	{
		base.deactivePanel ();
		Time.timeScale = Game.timeScale;
	}

	public void close()
	{
		closePanel ();
		// Closing from here also brings back the navigator panel.
		NavigatorPanel.openPanel ();
	}

	private void initStoryPanel(Transform list)
	{
		TaskInfo [] infos = GameTaskManager.getInstance().getCurrentStoryTask();
		// With no tasks only the Tips hint is shown; initPanel hid it beforehand, so it appears
		// only for an empty category.
		if(infos.Length <= 0)
		{
			transform.Find("MainPanel/TaskList/Tips").gameObject.SetActive(true);
		}
		else
		{
			for(int i = 0 ; i < infos.Length ; i++)
			{
				GameObject go;
				go = PanelBase.addChildGameObject(list,"prefab/ui/public/TaskItem"
				                                  ,string.Format("{1}TaskItem{0:0000}",infos[i].id,infos[i].finished ? 0 : 1));
				TaskPanelItemAction itemAction = go.AddComponent<TaskPanelItemAction>();
				// The category passed here must match this builder, because the row looks up its
				// own config by it.
				itemAction.init(0,infos[i]);
			}
		}
		// Leaves UIGrid.sorting unchanged. The other two builders set this same grid to
		// Alphabetic, so story order depends on which tab set it last.
		list.transform.GetComponent<UIGrid>().Reposition();
	}

	public void initGrowUpPanel(Transform list)
	{
		TaskInfo [] infos = GameTaskManager.getInstance().getCurrentGrowUpTask();
		if(infos.Length <= 0)
		{
			transform.Find("MainPanel/TaskList/Tips").gameObject.SetActive(true);
		}
		else
		{
			for(int i = 0 ; i < infos.Length ; i++)
			{
				GameObject go;
				go = PanelBase.addChildGameObject(list,"prefab/ui/public/TaskItem"
				                                  ,string.Format("{1}TaskItem{0:0000}",infos[i].id,infos[i].finished ? 0 : 1));
				TaskPanelItemAction itemAction = go.AddComponent<TaskPanelItemAction>();
				itemAction.init(1,infos[i]);
			}
		}
		// Alphabetic sorting on the prefixed names puts finished tasks ahead of unfinished ones,
		// each group ordered by padded id: "0TaskItem0012" comes before "1TaskItem0007".
		list.transform.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Alphabetic;
		list.transform.GetComponent<UIGrid>().Reposition();
	}

	public void initDailyPanel(Transform list)
	{
		TaskInfo [] infos = GameTaskManager.getInstance().getCurrentDailyTask();
		if(infos.Length <= 0)
		{
			transform.Find("MainPanel/TaskList/Tips").gameObject.SetActive(true);
		}
		else
		{
			for(int i = 0 ; i < infos.Length ; i++)
			{
				GameObject go;
				go = PanelBase.addChildGameObject(list,"prefab/ui/public/TaskItem"
				                                  ,string.Format("{1}TaskItem{0:0000}",infos[i].id,infos[i].finished ? 0 : 1));
				TaskPanelItemAction itemAction = go.AddComponent<TaskPanelItemAction>();
				itemAction.init(2,infos[i]);
			}
		}
		// Same ordering as the grow-up list: finished first, then by id.
		list.transform.GetComponent<UIGrid>().sorting = UIGrid.Sorting.Alphabetic;
		list.transform.GetComponent<UIGrid>().Reposition();
	}
	
	/// <summary>
	/// Rebuilds the list for one category. The old rows are cleared, the Tips hint and Desc area
	/// are hidden and the reward button is disabled before the builder runs. cat is stored before
	/// select is reached, because select branches on it.
	/// </summary>
	public void initPanel(int cat)
	{
		Transform list = transform.Find("MainPanel/TaskList/ScrollView/Grid");
		clearListChildGameObjects(list);
		// Scroll position is reset here on the emptied list and again at the end, after the new
		// rows exist.
		list.parent.GetComponent<UIScrollView>().ResetPosition();
		transform.Find("MainPanel/TaskList/Tips").gameObject.SetActive(false);
		this.cat = cat;
		// Dropping the selected task keeps reward from committing a task from the previous list.
		currentTask = null;
		all_options[1].Clear();
		transform.Find("MainPanel/RewardBtn").GetComponent<UIButton>().isEnabled = false;
		transform.Find("MainPanel/Desc").gameObject.SetActive(false);
		switch(cat)
		{
		case 0:
			initStoryPanel(list);
			break;
		case 1:
			initGrowUpPanel(list);
			break;
		case 2:
			initDailyPanel(list);
			break;
		}
		
		// Group 0 is refilled from the grid's children after the builder has added them, so it
		// holds exactly the new rows.
		all_options[0].Clear();
		for(int i = 0 ; i < list.childCount ; i++)
		{
			all_options[0].Add(list.GetChild(i));
		}
		if(list.childCount > 0)
		{
			// Pointing currentTrans at the first row before select makes select's hide step act on
			// this row instead of a row from the cleared list.
			currentTrans = list.GetChild(0);
			list.GetChild(0).GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, true);
			select(currentTrans);
		}
		list.parent.GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// Fills the Desc area for a story task. TargetValue is written, and the reward button can be
	/// enabled, only when Finish has exactly one item whose runtime type exactly matches talk,
	/// get-goods or kill. Otherwise the label keeps its earlier text and the button stays disabled
	/// even for a finished task.
	/// </summary>
	public void showStoryInfo(TaskConfigStory raw , TaskInfo info)
	{
		Transform t = transform.Find("MainPanel/Desc");
		bool info_finish = false;
		if(raw.Finish.Items.Length == 1)
		{
			if(raw.Finish.Items[0].GetType() == typeof(TaskConfigStoryFinishTalk))
			{
				TaskConfigStoryFinishTalk item = raw.Finish.Items[0] as TaskConfigStoryFinishTalk;
				NpcConfigNpc npc = NpcConfigData.getInstance().findNpc(item.Id);
				// A talk target shows only the NPC name, with no progress count.
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.TALK_FINISH_TIPS,npc.Name));
				if(info.finished)
				{
					info_finish = true;
				}
			}
			else if(raw.Finish.Items[0].GetType() == typeof(TaskConfigStoryFinishGetGoods))
			{
				TaskConfigStoryFinishGetGoods item = raw.Finish.Items[0] as TaskConfigStoryFinishGetGoods;
				GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(item.Id);
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.GET_GOODS_FINISH_TIPS,
				                                                          goods.Name,info.progress + "/" + item.Num));
				if(info.finished)
				{
					info_finish = true;
				}
			}
			else if(raw.Finish.Items[0].GetType() == typeof(TaskConfigStoryFinishKill))
			{
				TaskConfigStoryFinishKill item = raw.Finish.Items[0] as TaskConfigStoryFinishKill;
				MonsterConfigMonsters monstersInfo = MonsterConfigData.getInstance().getMonsterInfoByID(item.Id);
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.KILL_MONSTER_FINISH_TIPS,
				                                                          monstersInfo.Name,info.progress + "/" + item.Num));
				if(info.finished)
				{
					info_finish = true;
				}
			}
		}
		PanelBase.setChildLabelText(t,"DescValue",raw.Introduction);
		PanelBase.setChildLabelText(t,"RewardGoldValue", "+" + raw.Rewards.Gold.ToString());
		PanelBase.setChildLabelText(t,"RewardExpValue","+" + raw.Rewards.Exp.ToString());
		string rewardStr = string.Empty;
		string icon = string.Empty;
		// Each reward line is the goods name in NGUI colour markup ([00ff00ff] … [-]) plus " X"
		// and the count, ending in CRLF. Only the last entry's icon is kept, so one icon stands
		// for the whole list.
		if(raw.Rewards.Goods != null)
		{
			for(int i = 0 ; i < raw.Rewards.Goods.Length ; i++)
			{
				GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(raw.Rewards.Goods[i].Id);
				rewardStr += "[00ff00ff]"+goods.Name + "[-]" + " X" + raw.Rewards.Goods[i].Num;
				rewardStr += "\r\n";
				icon = goods.Icon;
			}
		}

		// With no reward goods the text stays empty and the RewardGoods block is hidden.
		if(string.IsNullOrEmpty(rewardStr))
		{
			t.Find("RewardGoods").gameObject.SetActive(false);
		}
		else
		{
			t.Find("RewardGoods").gameObject.SetActive(true);
			PanelBase.setChildTexture(t,"RewardGoods/Panel/Icon",StringDefine.ICON_PATH + icon,true);
			PanelBase.setChildLabelText(t,"RewardGoods/Value",rewardStr);
		}

		// Group 1 is cleared first so it lists the reward button only while the shown task is
		// finished.
		all_options[1].Clear();
		if(info_finish)
		{
			transform.Find("MainPanel/RewardBtn").GetComponent<UIButton>().isEnabled = true;
			all_options[1].Add(transform.Find("MainPanel/RewardBtn"));
		}
		else
		{
			transform.Find("MainPanel/RewardBtn").GetComponent<UIButton>().isEnabled = false;
		}
	}

	/// <summary>
	/// Follows the same steps as showStoryInfo. Level-up targets show only the level, and
	/// use-function targets pick their tip text by the item.Id string. An Id not matched below
	/// leaves TargetValue unchanged, but a finished task still enables the button.
	/// </summary>
	public void showGrowUpInfo(TaskConfigGrowUp raw , TaskInfo info)
	{
		Transform t = transform.Find("MainPanel/Desc");
		bool info_finish = false;
		if(raw.Finish.Items.Length == 1)
		{
			if(raw.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishLevelUp))
			{
				TaskConfigGrowUpFinishLevelUp item = raw.Finish.Items[0] as TaskConfigGrowUpFinishLevelUp;
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.LEVEL_UP_FINISH_TIPS,item.Lv));
				if(info.finished)
				{
					info_finish = true;
				}
			}
			else if(raw.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishGetGoods))
			{
				TaskConfigGrowUpFinishGetGoods item = raw.Finish.Items[0] as TaskConfigGrowUpFinishGetGoods;
				GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(item.Id);
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.GET_GOODS_FINISH_TIPS,
				                                                          goods.Name,info.progress + "/" + item.Num));
				if(info.finished)
				{
					info_finish = true;
				}
			}
			else if(raw.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishUseGoods))
			{
				TaskConfigGrowUpFinishUseGoods item = raw.Finish.Items[0] as TaskConfigGrowUpFinishUseGoods;
				GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(item.Id);
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.USE_GOODS_FINISH_TIPS,
				                                                          goods.Name,info.progress + "/" + item.Num));
				if(info.finished)
				{
					info_finish = true;
				}
			}
			else if(raw.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishKill))
			{
				TaskConfigGrowUpFinishKill item = raw.Finish.Items[0] as TaskConfigGrowUpFinishKill;
				MonsterConfigMonsters monstersInfo = MonsterConfigData.getInstance().getMonsterInfoByID(item.Id);
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.KILL_MONSTER_FINISH_TIPS,
				                                                          monstersInfo.Name,info.progress + "/" + item.Num));
				if(info.finished)
				{
					info_finish = true;
				}
			}
			else if(raw.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishUseFunction))
			{
				TaskConfigGrowUpFinishUseFunction item = raw.Finish.Items[0] as TaskConfigGrowUpFinishUseFunction;
				if(item.Id == "Strengthen")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.STRENGTHEN_FINISH_TIPS,
				                                                          		info.progress + "/" + item.Num));
				}
				else if(item.Id == "Forge")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.FORGE_FINISH_TIPS,
				                                                          info.progress + "/" + item.Num));
				}
				else if(item.Id == "Hecheng")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.HECHENG_FINISH_TIPS,
						                                                      info.progress + "/" + item.Num));
				}
				else if(item.Id == "UpQuality")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.UPQUALITY_FINISH_TIPS,
						                                                      info.progress + "/" + item.Num));
				}
				else if(item.Id == "propsForge")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.PROPSFORGE_FINISH_TIPS,
						                                                      info.progress + "/" + item.Num));
				}
				else if(item.Id == "Splitgoods")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.EXPLODE_FINISH_TIPS,
						                                                      info.progress + "/" + item.Num));
				}
				if(info.finished)
				{
					info_finish = true;
				}
			}
		}
		PanelBase.setChildLabelText(t,"DescValue",raw.Introduction);
		PanelBase.setChildLabelText(t,"RewardGoldValue", "+" + raw.Rewards.Gold.ToString());
		PanelBase.setChildLabelText(t,"RewardExpValue","+" + raw.Rewards.Exp.ToString());
		string rewardStr = string.Empty;
		string icon = string.Empty;
		if(raw.Rewards.Goods != null)
		{
			for(int i = 0 ; i < raw.Rewards.Goods.Length ; i++)
			{
				GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(raw.Rewards.Goods[i].Id);
				// Unlike the story list, grow-up reward lines carry no colour markup.
				rewardStr += goods.Name + " X" + raw.Rewards.Goods[i].Num;
				rewardStr += "\r\n";
				icon = goods.Icon;
			}
		}
		
		if(string.IsNullOrEmpty(rewardStr))
		{
			t.Find("RewardGoods").gameObject.SetActive(false);
		}
		else
		{
			t.Find("RewardGoods").gameObject.SetActive(true);
			PanelBase.setChildTexture(t,"RewardGoods/Panel/Icon",StringDefine.ICON_PATH + icon,true);
			PanelBase.setChildLabelText(t,"RewardGoods/Value",rewardStr);
		}
		
		all_options[1].Clear();
		if(info_finish)
		{
			transform.Find("MainPanel/RewardBtn").GetComponent<UIButton>().isEnabled = true;
			all_options[1].Add(transform.Find("MainPanel/RewardBtn"));
		}
		else
		{
			transform.Find("MainPanel/RewardBtn").GetComponent<UIButton>().isEnabled = false;
		}
	}

	/// <summary>
	/// Follows the same steps as showGrowUpInfo for daily tasks, without a level-up target.
	/// </summary>
	public void showDailyInfo(TaskConfigDaily raw , TaskInfo info)
	{
		Transform t = transform.Find("MainPanel/Desc");
		bool info_finish = false;
		if(raw.Finish.Items.Length == 1)
		{
			if(raw.Finish.Items[0].GetType() == typeof(TaskConfigDailyFinishGetGoods))
			{
				TaskConfigDailyFinishGetGoods item = raw.Finish.Items[0] as TaskConfigDailyFinishGetGoods;
				GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(item.Id);
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.GET_GOODS_FINISH_TIPS,
				                                                          goods.Name,info.progress + "/" + item.Num));
				if(info.finished)
				{
					info_finish = true;
				}
			}
			else if(raw.Finish.Items[0].GetType() == typeof(TaskConfigDailyFinishKill))
			{
				TaskConfigDailyFinishKill item = raw.Finish.Items[0] as TaskConfigDailyFinishKill;
				MonsterConfigMonsters monstersInfo = MonsterConfigData.getInstance().getMonsterInfoByID(item.Id);
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.KILL_MONSTER_FINISH_TIPS,
				                                                          monstersInfo.Name,info.progress + "/" + item.Num));
				if(info.finished)
				{
					info_finish = true;
				}
			}
			else if(raw.Finish.Items[0].GetType() == typeof(TaskConfigDailyFinishUseGoods))
			{
				TaskConfigDailyFinishUseGoods item = raw.Finish.Items[0] as TaskConfigDailyFinishUseGoods;
				GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(item.Id);
				PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.USE_GOODS_FINISH_TIPS,
				                                                          goods.Name,info.progress + "/" + item.Num));
				if(info.finished)
				{
					info_finish = true;
				}
			}
			else if(raw.Finish.Items[0].GetType() == typeof(TaskConfigDailyFinishUseFunction))
			{
				TaskConfigDailyFinishUseFunction item = raw.Finish.Items[0] as TaskConfigDailyFinishUseFunction;
				if(item.Id == "Strengthen")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.STRENGTHEN_FINISH_TIPS,
				                                                          		info.progress + "/" + item.Num));
				}
				else if(item.Id == "Forge")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.FORGE_FINISH_TIPS,
				                                                          info.progress + "/" + item.Num));
				}
				else if(item.Id == "Hecheng")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.HECHENG_FINISH_TIPS,
						                                                      info.progress + "/" + item.Num));
				}
				else if(item.Id == "UpQuality")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.UPQUALITY_FINISH_TIPS,
						                                                      info.progress + "/" + item.Num));
				}
				else if(item.Id == "propsForge")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.PROPSFORGE_FINISH_TIPS,
						                                                      info.progress + "/" + item.Num));
				}
				else if(item.Id == "Splitgoods")
				{
					PanelBase.setChildLabelText(t,"TargetValue",string.Format(StringDefine.EXPLODE_FINISH_TIPS,
						                                                      info.progress + "/" + item.Num));
				}
				if(info.finished)
				{
					info_finish = true;
				}
			}
		}
		PanelBase.setChildLabelText(t,"DescValue",raw.Introduction);
		PanelBase.setChildLabelText(t,"RewardGoldValue", "+" + raw.Rewards.Gold.ToString());
		PanelBase.setChildLabelText(t,"RewardExpValue","+" + raw.Rewards.Exp.ToString());
		string rewardStr = string.Empty;
		string icon = string.Empty;
		if(raw.Rewards.Goods != null)
		{
			for(int i = 0 ; i < raw.Rewards.Goods.Length ; i++)
			{
				GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(raw.Rewards.Goods[i].Id);
				rewardStr += goods.Name + " X" + raw.Rewards.Goods[i].Num;
				rewardStr += "\r\n";
				icon = goods.Icon;
			}
		}
		
		if(string.IsNullOrEmpty(rewardStr))
		{
			t.Find("RewardGoods").gameObject.SetActive(false);
		}
		else
		{
			t.Find("RewardGoods").gameObject.SetActive(true);
			// Daily rewards set the icon as a sprite name, while the other two categories load a
			// texture from StringDefine.ICON_PATH.
			PanelBase.setChildSpriteName(t,"RewardGoods/Panel/Icon",icon,true);
			PanelBase.setChildLabelText(t,"RewardGoods/Value",rewardStr);
		}
		
		all_options[1].Clear();
		if(info_finish)
		{
			transform.Find("MainPanel/RewardBtn").GetComponent<UIButton>().isEnabled = true;
			all_options[1].Add(transform.Find("MainPanel/RewardBtn"));
		}
		else
		{
			transform.Find("MainPanel/RewardBtn").GetComponent<UIButton>().isEnabled = false;
		}
	}
	
	/// <summary>
	/// The row must carry a TaskPanelItemAction. Its task id is looked up in the config table
	/// chosen by cat, and that config fills the details before the selection marker moves from the
	/// previous row to this one.
	/// </summary>
	public void select(Transform current)
	{
		TaskInfo info = current.GetComponent<TaskPanelItemAction>().info;
		switch(cat)
		{
		case 0:
			showStoryInfo(TaskConfigData.getInstance().findStory(info.id),info);
			break;
		case 1:
			showGrowUpInfo(TaskConfigData.getInstance().findGrowUp(info.id),info);
			break;
		case 2:
			showDailyInfo(TaskConfigData.getInstance().findDaily(info.id),info);
			break;
		}
		if(currentTrans != null)
		{
			currentTrans.Find("SelectSprite").gameObject.SetActive(false);
		}
		currentTask = info;
		currentTrans = current;
		if(currentTrans != null)
		{
			currentTrans.Find("SelectSprite").gameObject.SetActive(true);
		}
		// initPanel hid Desc; it becomes visible only once a row has been shown.
		transform.Find("MainPanel/Desc").gameObject.SetActive(true);
	}

	/// <summary>
	/// Does nothing unless a selected task is finished. After the commit, the role attributes are
	/// refreshed and the same category is rebuilt, which reselects its first row, before the finish
	/// tips are shown.
	/// </summary>
	public void reward()
	{
		if(currentTask == null)
		{
			return;
		}
		if(!currentTask.finished)
		{
			return;
		}

		switch(cat)
		{
		case 0:
			GameTaskManager.getInstance().commitStoryTask(currentTask.id);
			break;
		case 1:
			GameTaskManager.getInstance().commitGrowUpTask(currentTask.id);
			break;
		case 2:
			GameTaskManager.getInstance().commitDailyTask(currentTask.id);
			break;
		}

		refreshRoleAttr();
		initPanel(cat);
		finishTips(transform.Find("TipsPanel/FinishTips")); 
	}
}
