/*
 * Keeps the player's quest state for three kinds of task (story, grow-up and daily) and the shop
 * purchase counts in one singleton whose lists are public. getInstance creates an empty manager
 * and Init swaps in a given one; initialize then adds every task that has become available. Game
 * events walk the open lists: picking up or using goods, using a function, killing a monster and
 * levelling up. Each event looks up the task's first finish condition in TaskConfigData and raises
 * progress, capped at the target. A commit method moves a finished task into a history list, pays
 * its rewards, unlocks follow-up tasks and saves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using Schemas;

public class GameTaskManager
{
    /// <summary>
    /// Shared instance; getInstance creates it on first use, and Init can overwrite it with any
    /// object at any time.
    /// </summary>
    protected static GameTaskManager instance;
    /// <summary>
    /// commitGrowUpTask also appends grow-up ids here, so story prerequisites, the starter check in
    /// initialize and grow-up ids all share this one list.
    /// </summary>
    public List<int> histories = new List<int>();  //主线任务完成历史
    /// <summary>
    /// Goes up by one for each updateShopGoodsLimit call with id 108, whatever count is passed.
    /// </summary>
    public int firstChargeCount;//首充记录
    /// <summary>
    /// Only commitDailyTask appends ids here, and initialize skips every daily id it finds in this
    /// list.
    /// </summary>
    public List<int> dailyHistories = new List<int>();  //每日任务完成历史

    /// <summary>
    /// Open story tasks; a finished entry stays here until commitStoryTask removes it.
    /// </summary>
    public List<TaskInfo> mStoryTaskInfoList = new List<TaskInfo>(); //玩家接受主线任务
    public List<TaskInfo> mGrowUpInfoList = new List<TaskInfo>(); //玩家接受成长任务
    public List<TaskInfo> mDailyList = new List<TaskInfo>(); //玩家接受每日任务
    /// <summary>
    /// Running purchase totals per goods id; an entry is created on the first purchase and is not
    /// removed by this class.
    /// </summary>
    public List<ShopBuyLimitInfo> mShopBuyLimitList = new List<ShopBuyLimitInfo>(); //玩家商城购买记录
    public List<BossBornDead> mBossBornDeadList = new List<BossBornDead>(); //玩家领取Boss复活记录
    public GameTaskManager()
    {
    }


    /// <summary>
    /// Returns an empty manager on the first call; a later Init call replaces whatever instance was
    /// returned before.
    /// </summary>
    public static GameTaskManager getInstance()
    {
        if (instance == null)
            instance = new GameTaskManager();
        return instance;

    }

    /// <summary>
    /// Replaces the singleton with the given object and its lists as they are; nothing is filled in
    /// until initialize is run.
    /// </summary>
    public static void Init(GameTaskManager loaded)
    {
        instance = loaded;

    }

    //设置任务初始状态
    public void initialize()
    {
        // Story tasks are refreshed first, adding each uncommitted story whose prerequisite is
        // already in histories.
        updateStoryTaskList();

        // The starter grow-up set is added only when there is no history at all and no grow-up
        // task, so running initialize on an existing state does not add it again.
        if (histories.Count == 0 && mGrowUpInfoList.Count == 0)
        {
            //接受无前置条件的成长任务
            var growups = TaskConfigData.getInstance().getAllGrowUp();
            for (int i = 0; i < growups.Length; i++)
            {
                // ConditionTask 0 marks a task with no prerequisite; other grow-up tasks are added
                // later by commitGrowUpTask when their prerequisite is committed.
                if (growups[i].ConditionTask == 0)
                {
                    TaskInfo info = new TaskInfo();
                    info.id = growups[i].Id;
                    mGrowUpInfoList.Add(info);
                }
            }
        }
        //每日任务
        var daily_tasks = TaskConfigData.getInstance().getAllDaily();
        for (int i = 0; i < daily_tasks.Length; i++)
        {
            // A daily id is skipped when it is already committed or already has an entry, so
            // repeated calls add no duplicates.
            if (dailyHistories.Contains(daily_tasks[i].Id))
                continue;
            TaskInfo info = mDailyList.Find((TaskInfo obj) =>
            {
                return obj.id == daily_tasks[i].Id;
            });
            if (info != null)
                continue;
            info = new TaskInfo();
            info.id = daily_tasks[i].Id;
            mDailyList.Add(info);
        }
        // Removes daily entries whose id findDaily no longer resolves. The index advances only
        // when nothing was removed, because RemoveAt shifts the next entry into the same slot.
        int index = 0;
        while (index < mDailyList.Count)
        {
            var config = TaskConfigData.getInstance().findDaily(mDailyList[index].id);
            if (config == null)
            {
                mDailyList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }

    //查找商店限购
    public ShopBuyLimitInfo findShopGoodsLimit(int id)
    {
        // Returns null when no purchase has been recorded for this goods id.
        return mShopBuyLimitList.Find((ShopBuyLimitInfo obj) =>
        {
            return obj.id == id;
        });
    }

    //更新商店限购
    public void updateShopGoodsLimit(int id, int count)
    {
        if (id == 108)
        {
            firstChargeCount++;
        }
        // Finds or creates the entry and then adds count; for example, calls with count 1 and then
        // 3 leave a total of 4.
        ShopBuyLimitInfo limit = mShopBuyLimitList.Find((ShopBuyLimitInfo obj) =>
            {
                return obj.id == id;
            });
        if (limit == null)
        {
            limit = new ShopBuyLimitInfo();
            limit.id = id;
            mShopBuyLimitList.Add(limit);
        }
        limit.count += count;

    }
    //更新任务列表
    public void updateStoryTaskList()
    {
        // Adds each story task that is not committed, whose ConditionTask is 0 or already in
        // histories, and that has no entry yet. The hero's level is not checked here, unlike in
        // talkTo.
        var tasks = TaskConfigData.getInstance().getAllStory();
        for (int i = 0; i < tasks.Length; i++)
        {
            //需要过滤已完成的主线任务
            if (histories.Contains(tasks[i].Id))
                continue;
            if (tasks[i].ConditionTask > 0 && !histories.Contains(tasks[i].ConditionTask))
                continue;
            TaskInfo info = mStoryTaskInfoList.Find((TaskInfo obj) =>
            {
                return obj.id == tasks[i].Id;
            });
            if (info != null)
                continue;
            info = new TaskInfo();
            info.id = tasks[i].Id;
            mStoryTaskInfoList.Add(info);
        }
    }
    //获取当前任务
    public TaskInfo[] getCurrentStoryTask()
    {
        // ToArray returns new arrays, so adding or removing through them leaves the manager's
        // lists unchanged, but the TaskInfo objects inside are the same ones.
        return mStoryTaskInfoList.ToArray();
    }
    public TaskInfo[] getCurrentGrowUpTask()
    {
        return mGrowUpInfoList.ToArray();
    }
    public TaskInfo[] getCurrentDailyTask()
    {
        return mDailyList.ToArray();
    }

    /// <summary>
    /// Resets a task to a fresh entry: any existing entry for id is removed and replaced, in the
    /// story list, the grow-up list, or both if both configs know the id. No history or
    /// prerequisite check is made.
    /// </summary>
    public void addTask(int id)
    {
        var task = TaskConfigData.getInstance().findStory(id);
        if (task != null)
        {
            //先删除
            TaskInfo backup = mStoryTaskInfoList.Find((TaskInfo obj) =>
            {
                return obj.id == id;
            });
            if (backup != null)
                mStoryTaskInfoList.Remove(backup);
            //添加
            backup = new TaskInfo();
            backup.id = id;
            // Only the first finish item is checked. A talk-type story task counts as done as soon
            // as it is held, so progress 1 and finished are set at once.
            if (task.Finish.Items[0].GetType() == typeof(TaskConfigStoryFinishTalk))
            {
                backup.progress = 1;
                backup.finished = true;
            }
            mStoryTaskInfoList.Add(backup);
        }

        var grow = TaskConfigData.getInstance().findGrowUp(id);
        if (grow != null)
        {
            //先删除
            TaskInfo backup = mGrowUpInfoList.Find((TaskInfo obj) =>
            {
                return obj.id == id;
            });
            if (backup != null)
                mGrowUpInfoList.Remove(backup);
            //添加
            backup = new TaskInfo();
            backup.id = id;
            mGrowUpInfoList.Add(backup);
        }
    }
    //于npc对话  触发剧情任务
    public TaskInfo talkTo(int npcid)
    {
        // Gets the story tasks this NPC hands out, in config order; the loop returns on the first
        // one that qualifies, so each call accepts at most one task.
        var tasks = TaskConfigData.getInstance().getAllStory();
        var npc_stories = System.Array.FindAll(tasks, (TaskConfigStory obj) =>
        {
            return obj.NpcGetTask == npcid;
        });

        // A task qualifies when it is not committed, the hero's level reaches ConditionLv, and its
        // prerequisite is 0 or committed. The level check reads Game.heroController.attr, so the
        // hero must exist. Returns null when no task qualifies.
        for (int i = 0; i < npc_stories.Length; i++)
        {
            //已经完成的对话任务直接过滤掉
            if (histories.Contains(npc_stories[i].Id))
                continue;
            //过滤等级不够的剧情任务
            if (npc_stories[i].ConditionLv > Game.heroController.attr.Lv)
                continue;
            //过滤前置任务未完成任务
            if (npc_stories[i].ConditionTask != 0 && !histories.Contains(npc_stories[i].ConditionTask))
                continue;

            TaskInfo info = mStoryTaskInfoList.Find((TaskInfo obj) =>
            {
                return obj.id == npc_stories[i].Id;
            });
            // An existing entry, for example one added by updateStoryTaskList, is marked accepted
            // and returned instead of being duplicated.
            if (info != null)
            {
                info.accepted = true;
                if (npc_stories[i].Finish.Items[0].GetType() == typeof(TaskConfigStoryFinishTalk))
                {
                    info.progress = 1;
                    info.finished = true;
                }
                return info;
            }
            // A newly created entry is accepted as well.
            info = new TaskInfo();
            info.id = npc_stories[i].Id;
            info.accepted = true;
            if (npc_stories[i].Finish.Items[0].GetType() == typeof(TaskConfigStoryFinishTalk))
            {
                info.progress = 1;
                info.finished = true;
            }
            mStoryTaskInfoList.Add(info);
            return info;
        }
        return null;
    }

    //拾取物品
    public void taskGetGoods(int goodsid, int num)
    {
        //主线任务
        for (int i = 0; i < mStoryTaskInfoList.Count; i++)
        {
            // Only the first finish item of each task is matched. Progress grows by num and is
            // capped at the target; for example, target 5, progress 3 and a pickup of 4 gives 7,
            // capped to 5 and finished.
            var config = TaskConfigData.getInstance().findStory(mStoryTaskInfoList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigStoryFinishGetGoods))
            {
                if ((config.Finish.Items[0] as TaskConfigStoryFinishGetGoods).Id != goodsid)
                    continue;
                mStoryTaskInfoList[i].progress += num;
                if (mStoryTaskInfoList[i].progress >= (config.Finish.Items[0] as TaskConfigStoryFinishGetGoods).Num)
                {
                    mStoryTaskInfoList[i].progress = (config.Finish.Items[0] as TaskConfigStoryFinishGetGoods).Num;
                    mStoryTaskInfoList[i].finished = true;
                }
            }
        }
        //成长任务
        for (int i = 0; i < mGrowUpInfoList.Count; i++)
        {
            // The grow-up and daily lists follow the same rule with their own condition types, so
            // one pickup can advance tasks in all three lists.
            var config = TaskConfigData.getInstance().findGrowUp(mGrowUpInfoList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishGetGoods))
            {
                if ((config.Finish.Items[0] as TaskConfigGrowUpFinishGetGoods).Id != goodsid)
                    continue;
                mGrowUpInfoList[i].progress += num;
                if (mGrowUpInfoList[i].progress >= (config.Finish.Items[0] as TaskConfigGrowUpFinishGetGoods).Num)
                {
                    mGrowUpInfoList[i].progress = (config.Finish.Items[0] as TaskConfigGrowUpFinishGetGoods).Num;
                    mGrowUpInfoList[i].finished = true;
                }

            }
        }
        //每日任务
        for (int i = 0; i < mDailyList.Count; i++)
        {
            var config = TaskConfigData.getInstance().findDaily(mDailyList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigDailyFinishGetGoods))
            {
                if ((config.Finish.Items[0] as TaskConfigDailyFinishGetGoods).Id != goodsid)
                    continue;
                mDailyList[i].progress += num;
                if (mDailyList[i].progress >= (config.Finish.Items[0] as TaskConfigDailyFinishGetGoods).Num)
                {
                    mDailyList[i].progress = (config.Finish.Items[0] as TaskConfigDailyFinishGetGoods).Num;
                    mDailyList[i].finished = true;
                }

            }
        }
    }

    //升级  仅对成长任务
    public void growUpTaskLevelUp()
    {
        // Level tasks compare the hero's current level with the target instead of counting events,
        // so a task added after that level is reached finishes on the next call.
        if (Game.heroController == null)
            return;
        for (int i = 0; i < mGrowUpInfoList.Count; i++)
        {
            var config = TaskConfigData.getInstance().findGrowUp(mGrowUpInfoList[i].id);
            // Progress jumps straight from 0 to 1 on success, whatever the target level is.
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishLevelUp))
            {
                if (Game.heroController.attr.Lv >= (config.Finish.Items[0] as TaskConfigGrowUpFinishLevelUp).Lv)
                {
                    mGrowUpInfoList[i].progress = 1;
                    mGrowUpInfoList[i].finished = true;
                }
            }
        }

    }
    //使用物品
    public void taskUseGoods(int id)
    {
        //成长任务
        for (int i = 0; i < mGrowUpInfoList.Count; i++)
        {
            var config = TaskConfigData.getInstance().findGrowUp(mGrowUpInfoList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishUseGoods) &&
                (config.Finish.Items[0] as TaskConfigGrowUpFinishUseGoods).Id == id)
            {
                // Each call counts one use, unlike taskGetGoods, which adds a quantity; story
                // tasks do not react to item use.
                mGrowUpInfoList[i].progress++;
                if (mGrowUpInfoList[i].progress >= (config.Finish.Items[0] as TaskConfigGrowUpFinishUseGoods).Num)
                {
                    mGrowUpInfoList[i].progress = (config.Finish.Items[0] as TaskConfigGrowUpFinishUseGoods).Num;
                    mGrowUpInfoList[i].finished = true;
                }

            }
        }
        //每日任务
        for (int i = 0; i < mDailyList.Count; i++)
        {
            var config = TaskConfigData.getInstance().findDaily(mDailyList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigDailyFinishUseGoods) &&
                (config.Finish.Items[0] as TaskConfigDailyFinishUseGoods).Id == id)
            {
                mDailyList[i].progress++;
                if (mDailyList[i].progress >= (config.Finish.Items[0] as TaskConfigDailyFinishUseGoods).Num)
                {
                    mDailyList[i].progress = (config.Finish.Items[0] as TaskConfigDailyFinishUseGoods).Num;
                    mDailyList[i].finished = true;
                }

            }
        }
    }
    //杀怪
    public void taskKillMonster(int monsterid)
    {
        //主线任务
        for (int i = 0; i < mStoryTaskInfoList.Count; i++)
        {
            // Each matching kill adds 1 and is capped at Num; for example, Num 3 finishes on the
            // third kill of that monster id.
            var config = TaskConfigData.getInstance().findStory(mStoryTaskInfoList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigStoryFinishKill))
            {
                if ((config.Finish.Items[0] as TaskConfigStoryFinishKill).Id != monsterid)
                    continue;
                mStoryTaskInfoList[i].progress++;
                if (mStoryTaskInfoList[i].progress >= (config.Finish.Items[0] as TaskConfigStoryFinishKill).Num)
                {
                    mStoryTaskInfoList[i].progress = (config.Finish.Items[0] as TaskConfigStoryFinishKill).Num;
                    mStoryTaskInfoList[i].finished = true;
                }
            }
        }
        //成长任务
        for (int i = 0; i < mGrowUpInfoList.Count; i++)
        {
            var config = TaskConfigData.getInstance().findGrowUp(mGrowUpInfoList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishKill))
            {
                if ((config.Finish.Items[0] as TaskConfigGrowUpFinishKill).Id != monsterid)
                    continue;
                mGrowUpInfoList[i].progress++;
                if (mGrowUpInfoList[i].progress >= (config.Finish.Items[0] as TaskConfigGrowUpFinishKill).Num)
                {
                    mGrowUpInfoList[i].progress = (config.Finish.Items[0] as TaskConfigGrowUpFinishKill).Num;
                    mGrowUpInfoList[i].finished = true;
                }

            }
        }
        //每日任务
        for (int i = 0; i < mDailyList.Count; i++)
        {
            var config = TaskConfigData.getInstance().findDaily(mDailyList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigDailyFinishKill))
            {
                if ((config.Finish.Items[0] as TaskConfigDailyFinishKill).Id != monsterid)
                    continue;
                mDailyList[i].progress++;
                if (mDailyList[i].progress >= (config.Finish.Items[0] as TaskConfigDailyFinishKill).Num)
                {
                    mDailyList[i].progress = (config.Finish.Items[0] as TaskConfigDailyFinishKill).Num;
                    mDailyList[i].finished = true;
                }

            }
        }
    }
    //使用界面功能
    public void taskUseFunction(string id)
    {
        //成长任务
        for (int i = 0; i < mGrowUpInfoList.Count; i++)
        {
            // Matches on a string id; only grow-up and daily tasks react to function use.
            var config = TaskConfigData.getInstance().findGrowUp(mGrowUpInfoList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigGrowUpFinishUseFunction))
            {
                TaskConfigGrowUpFinishUseFunction cond = (TaskConfigGrowUpFinishUseFunction)config.Finish.Items[0];
                if (cond.Id == id)
                {
                    mGrowUpInfoList[i].progress++;
                    if (mGrowUpInfoList[i].progress >= (config.Finish.Items[0] as TaskConfigGrowUpFinishUseFunction).Num)
                    {
                        mGrowUpInfoList[i].progress = (config.Finish.Items[0] as TaskConfigGrowUpFinishUseFunction).Num;
                        mGrowUpInfoList[i].finished = true;
                    }
                }
            }
        }
        //每日任务
        for (int i = 0; i < mDailyList.Count; i++)
        {
            var config = TaskConfigData.getInstance().findDaily(mDailyList[i].id);
            if (config.Finish.Items[0].GetType() == typeof(TaskConfigDailyFinishUseFunction))
            {
                TaskConfigDailyFinishUseFunction cond = (TaskConfigDailyFinishUseFunction)config.Finish.Items[0];
                if (cond.Id == id)
                {
                    mDailyList[i].progress++;
                    if (mDailyList[i].progress >= (config.Finish.Items[0] as TaskConfigDailyFinishUseFunction).Num)
                    {
                        mDailyList[i].progress = (config.Finish.Items[0] as TaskConfigDailyFinishUseFunction).Num;
                        mDailyList[i].finished = true;
                    }
                }
            }
        }
    }
    //提交任务
    public void commitStoryTask(int id)
    {
        // Does nothing unless the task is held and finished, so committing the same id a second
        // time pays nothing.
        TaskInfo info = mStoryTaskInfoList.Find((TaskInfo obj) =>
        {
            return obj.id == id;
        });
        if (info == null)
            return;
        if (!info.finished)
            return;
        // The entry is removed and recorded before rewards are paid. The later updateStoryTaskList
        // then sees this id as done and unlocks quests that name it as ConditionTask.
        mStoryTaskInfoList.Remove(info);
        histories.Add(info.id);
        // When findStory returns null, the task still moves to history but no reward is paid.
        var config = TaskConfigData.getInstance().findStory(info.id);
        //发放任务奖励
        if (config != null)
        {
            GamePlayerManager.getInstance().CurPlayer.addGold(config.Rewards.Gold);
            GamePlayerManager.getInstance().CurPlayer.addRmb(config.Rewards.Rmb);
            GamePlayerManager.getInstance().CurPlayer.CurExp += config.Rewards.Exp;
            if (config.Rewards.Goods != null)
            {
                // 加入物品奖励
                for (int i = 0; i < config.Rewards.Goods.Length; i++)
                {
                    GameItemManager.getInstance().addItemInBag(config.Rewards.Goods[i].Id, config.Rewards.Goods[i].Num);
                    var item = EquipConfigData.getInstance().getGoodsById(config.Rewards.Goods[i].Id);
                    // Each reward item also shows a yellow tip built from its config name and
                    // count, for example the name followed by X3.
                    UIManager.getInstance().showTips(string.Format(StringDefine.GET_ITEM_TIPS, item.Name + "X" + config.Rewards.Goods[i].Num), Color.yellow);
                }
            }
        }

        updateStoryTaskList();
        // Save is called once, after the history, the rewards and the refreshed story list are all
        // updated.
        GameDataManager.getInstance().Save();
    }

    //提交任务
    public void commitGrowUpTask(int id)
    {
        TaskInfo info = mGrowUpInfoList.Find((TaskInfo obj) =>
        {
            return obj.id == id;
        });
        if (info == null)
            return;
        if (!info.finished)
            return;
        // The grow-up id goes into the shared histories list, which story prerequisite checks and
        // the starter check in initialize both read.
        mGrowUpInfoList.Remove(info);
        histories.Add(info.id);
        var config = TaskConfigData.getInstance().findGrowUp(info.id);
        //发放任务奖励
        if (config != null)
        {
            GamePlayerManager.getInstance().CurPlayer.addGold(config.Rewards.Gold);
            GamePlayerManager.getInstance().CurPlayer.addRmb(config.Rewards.Rmb);
            GamePlayerManager.getInstance().CurPlayer.CurExp += config.Rewards.Exp;
            if (config.Rewards.Goods != null)
            {
                // 加入物品奖励
                for (int i = 0; i < config.Rewards.Goods.Length; i++)
                {
                    GameItemManager.getInstance().addItemInBag(config.Rewards.Goods[i].Id, config.Rewards.Goods[i].Num);
                    var item = EquipConfigData.getInstance().getGoodsById(config.Rewards.Goods[i].Id);
                    UIManager.getInstance().showTips(string.Format(StringDefine.GET_ITEM_TIPS, item.Name + "X" + config.Rewards.Goods[i].Num), Color.yellow);
                }
            }
            // Follow-up grow-up tasks are added directly rather than through a refresh, and only
            // when the config was found; each task that names this id as ConditionTask is added
            // without a duplicate check.
            var growups = TaskConfigData.getInstance().getAllGrowUp();
            for (int i = 0; i < growups.Length; i++)
            {
                if (growups[i].ConditionTask == info.id)
                {
                    TaskInfo newTask = new TaskInfo();
                    newTask.id = growups[i].Id;
                    mGrowUpInfoList.Add(newTask);
                }
            }
        }
        GameDataManager.getInstance().Save();
    }

    //提交任务
    public void commitDailyTask(int id)
    {
        TaskInfo info = mDailyList.Find((TaskInfo obj) =>
        {
            return obj.id == id;
        });
        if (info == null)
            return;
        if (!info.finished)
            return;
        // Daily commits go to dailyHistories so that initialize does not add the task again; daily
        // tasks unlock no follow-ups.
        mDailyList.Remove(info);
        dailyHistories.Add(info.id);
        var config = TaskConfigData.getInstance().findDaily(info.id);
        //发放任务奖励
        if (config != null)
        {
            GamePlayerManager.getInstance().CurPlayer.addGold(config.Rewards.Gold);
            GamePlayerManager.getInstance().CurPlayer.addRmb(config.Rewards.Rmb);
            GamePlayerManager.getInstance().CurPlayer.CurExp += config.Rewards.Exp;
            if (config.Rewards.Goods != null)
            {
                // 加入物品奖励
                for (int i = 0; i < config.Rewards.Goods.Length; i++)
                {
                    GameItemManager.getInstance().addItemInBag(config.Rewards.Goods[i].Id, config.Rewards.Goods[i].Num);
                    var item = EquipConfigData.getInstance().getGoodsById(config.Rewards.Goods[i].Id);
                    UIManager.getInstance().showTips(string.Format(StringDefine.GET_ITEM_TIPS, item.Name + "X" + config.Rewards.Goods[i].Num), Color.yellow);
                }
            }
        }
        GameDataManager.getInstance().Save();
    }
}
