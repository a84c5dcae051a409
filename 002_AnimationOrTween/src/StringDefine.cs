/*
 * Static table of display strings: currency names plus shop, sign-in, quest-progress and zone
 * messages, quest status labels, icon names and an icon path. Placeholders {0} to {2} are for
 * string.Format. A hex tag such as [00ff00ff] is an NGUI RRGGBBAA color that tints text up to [-].
 * The fields are static but not readonly, so any code can replace them at runtime.
 */
using UnityEngine;

public class StringDefine
{
    public static string RESET_NAME = "剩余";
    public static string STONE_NAME = "神石";
    public static string GOLD_NAME = "灵石";
    public static string RMB_NAME = "人民币";

    public static string FUNCTION_NOT_OPEN = "该功能尚未开放";
    /// <summary>
    /// Arguments in order are item name, price and currency name, for example one of the *_NAME
    /// values above as {2}.
    /// </summary>
    public static string BUY_TIPS = "是否购买{0},需要花费{1}{2}";
    public static string BUY_SHOP_FAILED_TIPS = "购买{0}失败";
    public static string NOT_ENOUGH_TIPS = "{0}不够,请充值";
    public static string DAY = "第{0}天";
    /// <summary>
    /// Shows the item name in opaque green.
    /// </summary>
    public static string GET_ITEM_TIPS = "获得[00ff00ff]{0}[-]";
    public static string LIMIT_TIPS = "限购:";
    public static string DAY_LIMIT_TIPS = "每日限购:";

    public static string TOTALSIGNINDAY = "这周已累计登录天数：{0}天";
    public static string RECEIVE_OFF_DAY = "还差{0}天可以领取";
    public static string HAS_RECEIVE_SIGN = "已领取";
    public static string RECEIVE_STONE_OFF_DAY = "剩余可领取神石天数: {0}";

    public static string TALK_FINISH_TIPS = "和 [0000ffff]{0}[-] 对话";
    public static string GET_GOODS_FINISH_TIPS = "获得[00ff00ff]{0}[-]{1}件";
    public static string USE_GOODS_FINISH_TIPS = "使用[00ff00ff]{0}[-]{1}次";
    public static string KILL_MONSTER_FINISH_TIPS = "杀死[ff0000ff]{0}[-]{1}只";
    public static string LEVEL_UP_FINISH_TIPS = "达到[00ff00ff]{0}[-]等级";

    public static string STRENGTHEN_FINISH_TIPS = "[00ff00ff]强化[-]{0}次";
    public static string FORGE_FINISH_TIPS = "[00ff00ff]打造[-]{0}次";
    public static string HECHENG_FINISH_TIPS = "[00ff00ff]合成[-]{0}次";
    public static string UPQUALITY_FINISH_TIPS = "[00ff00ff]升阶[-]{0}次";
    public static string PROPSFORGE_FINISH_TIPS = "[00ff00ff]炼制道具[-]{0}次";
    public static string EXPLODE_FINISH_TIPS = "[00ff00ff]分解[-]{0}次";

    public static string UNACCEPT_TASK_TIPS = "未接";
    public static string LEVEL_LOW_TASK_TIPS = "等级:{0}";
    public static string UNFINISH_TASK_TIPS = "进行中";
    public static string FINISH_TASK_TIPS = "可交付";

    /// <summary>
    /// Sprite names, not display text, for the unaccepted, in-progress and deliverable statuses
    /// above; the level-too-low status has none.
    /// </summary>
    public static string UNACCEPT_TASK_ICON = "Receive";
    public static string UNFINISH_TASK_ICON = "In";
    public static string FINISH_TASK_ICON = "Delivery";

    public static string NOT_REVIVE_ITEM_NEED_BY_TIPS = "没有复活石,请到商店购买!";

    /// <summary>
    /// Ends in a slash, so an icon name can be appended directly.
    /// </summary>
    public static string ICON_PATH = "UInew/UIIcon/";

    public static string GOTO_BOSS_TIPS = "是否进入[ff0000ff]{0}[-]!";

    public static string OPEN_ZONE_TIPS = "开启[ff0000ff]{0}[-]";
    public static string OPEN_ZONE_NEED_KILL_TIPS = "场景被锁，需要杀死[ff0000ff]{0}[-]才能进入";
}
