/*
 * Drives one row of the task list. TaskPanel's builders call init with the row's category and
 * task: the row keeps both, writes the task name from that category's config, and picks a status
 * icon. A click passes the row back to TaskPanel.select.
 */
using UnityEngine;
using Schemas;

public class TaskPanelItemAction : MonoBehaviour {

	public TaskInfo info; 
	
	public int cat;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void init(int cat , TaskInfo info)
	{
		this.info = info;
		this.cat = cat;
		// Required level: ConditionLv for story and grow-up, ConditionLvMin for daily. It stays 0
		// for any other category.
		int lv = 0;
		switch(cat)
		{
		case 0:
			TaskConfigStory story = TaskConfigData.getInstance().findStory(info.id);
			PanelBase.setChildLabelText(transform,"Label", story.Name);
			lv = story.ConditionLv;
			break;
		case 1:
			TaskConfigGrowUp growup = TaskConfigData.getInstance().findGrowUp(info.id);
			PanelBase.setChildLabelText(transform,"Label",growup.Name);
			lv = growup.ConditionLv;
			break;
		case 2:
			TaskConfigDaily daily = TaskConfigData.getInstance().findDaily(info.id);
			PanelBase.setChildLabelText(transform,"Label",daily.Name);
			lv = daily.ConditionLvMin;
			break;
		}
		// A finished task takes precedence. Only an unaccepted story task gets the unaccepted
		// icon, with a red label while the hero's level is below the requirement. Every other case
		// shows the unfinished icon.
		if(info.finished)
		{
			PanelBase.setChildSpriteName(transform,"Status/Icon",StringDefine.FINISH_TASK_ICON,true);
		}
		else if(!info.accepted && cat == 0)
		{
			if(Game.heroController.attr.lv < lv)
			{
				PanelBase.setChildLabelColor(transform,"Label",Color.red);
			}
			PanelBase.setChildSpriteName(transform,"Status/Icon",StringDefine.UNACCEPT_TASK_ICON,true);
		}
		else
		{
			PanelBase.setChildSpriteName(transform,"Status/Icon",StringDefine.UNFINISH_TASK_ICON,true);
		}
	}
	
	public void OnClick()
	{
		TaskPanel.instance.select(transform);
	}
}
