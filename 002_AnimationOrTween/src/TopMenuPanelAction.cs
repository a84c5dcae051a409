/*
 * Drives the top bar's menu button. Clicking DropButton or Panel opens the pause menu, and on
 * DropButton a poll every half second checks for finished tasks and sets the badge icon.
 */
using System.Collections.Generic;
using UnityEngine;

public class TopMenuPanelAction : MonoBehaviour
{
    /// <summary>
    /// NavigatorPanelAction reads this flag to show the task badge.
    /// </summary>
    public static bool hasTaskFinished = true;
	// Use this for initialization
	void Start () {
        if (transform.name == "DropButton")
        {
            InvokeRepeating("checkTaskStatus", 0.5f, 0.5f);
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick() {
		
		switch (transform.name) {
        case "DropButton":
        case "Panel":
            NavigatorPanel.openPanel();
			break;
		}
	}

    void checkTaskStatus()
    {
        List<TaskInfo> taskInfoLst = new List<TaskInfo>();

        // 加入主线任务
        taskInfoLst.AddRange(GameTaskManager.getInstance().getCurrentStoryTask());

        // 加入成长任务
        taskInfoLst.AddRange(GameTaskManager.getInstance().getCurrentGrowUpTask());

        // 加入日常任务
        taskInfoLst.AddRange(GameTaskManager.getInstance().getCurrentDailyTask());

        // Becomes true when any story, growth or daily task is finished, and empty lists leave it
        // false.
        bool result = false;
        for (int i = 0; i < taskInfoLst.Count; ++i)
        {
            if (taskInfoLst[i].finished)
            {
                result = true;
                break;
            }
        }
        
        hasTaskFinished = result;
        // The badge also lights when a sign-in is available or a week card can be claimed.
        transform.Find("Icon").gameObject.SetActive(result || SignInPanel.checkCanSignIn() || WeekCardPanel.checkCanRecieveWeekCard());
    }
}
