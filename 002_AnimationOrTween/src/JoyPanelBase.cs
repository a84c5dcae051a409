/*
 * Drives gamepad navigation for a panel: a row of top category buttons switched with l1 and r1,
 * and one option list per category, walked with the stick's vertical axis. Each onUpdate call
 * reads RocketPad and moves the highlight. It resets the old item's scale and button state, then
 * applies select_scale, Hover and the toggle to the new item. A registered grid is scrolled so the
 * highlighted item stays in view. optionCat and optionIdx are the shared cursor that onUpdate, the
 * move helpers and chooseGridOption all read and write. Until all_options is set, for example by
 * resizeOptions, only the close keys work.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scroll data for one category's grid: the list's resting local y, one row's height taken from its
/// UIGrid, and item_count, which is one less than the max_item_count given to initScrollViewInfo.
/// </summary>
public class JoyScrollViewInfo
{
    public int optionCat;
    public Transform list;
    public float start_y;
    public float item_height;
    public int item_count;
}

public class JoyPanelBase : PanelBase
{
    /// <summary>
    /// One option list per category, indexed by optionCat; null until resizeOptions allocates it,
    /// and onUpdate skips all option navigation while it is null.
    /// </summary>
    public List<Transform>[] all_options;
    /// <summary>
    /// Top category buttons cycled with l1 and r1; each must carry a UIButton, since onUpdate calls
    /// it without a check.
    /// </summary>
    public List<Transform> top_cats = new List<Transform>();
    protected int optionCat;
    /// <summary>
    /// Index into top_cats; -1 means nothing is highlighted yet, and onUpdate then highlights entry
    /// 0.
    /// </summary>
    protected int topCatIdx;
    protected int optionIdx;
    /// <summary>
    /// -1 until onUpdate first highlights option 0, then 0; nothing here sets it back, so it only
    /// guards that one-time highlight.
    /// </summary>
    protected int lastOptionIdx = -1;
    /// <summary>
    /// Real-time stamp of the last stick check, used to space stick moves at least 0.2 seconds
    /// apart.
    /// </summary>
    protected float check_option_time = 0f;
    /// <summary>
    /// Scale given to the highlighted item; items losing the highlight go back to Vector3.one.
    /// </summary>
    protected Vector3 select_scale = Vector3.one;
    /// <summary>
    /// Grid scroll data per category, filled by initScrollViewInfo and read each time the cursor
    /// moves within that category.
    /// </summary>
    protected Dictionary<int, JoyScrollViewInfo> scroll_view_info = new Dictionary<int, JoyScrollViewInfo>();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Records the grid's current local y as its resting position and its UIGrid cell height, so
    /// list must carry a UIGrid. Calling again for the same category replaces the earlier entry.
    /// </summary>
    protected void initScrollViewInfo(int optionCat, Transform list, int max_item_count)
    {
        JoyScrollViewInfo info = new JoyScrollViewInfo();
        info.optionCat = optionCat;
        info.list = list;
        info.start_y = list.transform.localPosition.y;
        info.item_height = list.GetComponent<UIGrid>().cellHeight;
        // Stored one lower: with max_item_count 5, item_count is 4, and chooseGridOption shifts
        // the list one row at optionIdx 5 and two rows at 6.
        info.item_count = max_item_count - 1;
        if (scroll_view_info.ContainsKey(optionCat))
        {
            scroll_view_info[optionCat] = info;
        }
        else
        {
            scroll_view_info.Add(optionCat, info);
        }
    }

    /// <summary>
    /// Starts a fresh layout of count empty option lists and no top categories, and puts the cursor
    /// on category 0, option 0; topCatIdx -1 makes the next onUpdate highlight the first top
    /// category once one exists.
    /// </summary>
    protected void resizeOptions(int count)
    {
        top_cats.Clear();
        all_options = new List<Transform>[count];
        for (int i = 0; i < count; ++i)
        {
            all_options[i] = new List<Transform>();
        }
        optionCat = 0;
        optionIdx = 0;
        topCatIdx = -1;
    }

    /// <summary>
    /// Sets the grid's local y from optionIdx alone, keeping x and z. Up to max_count the list
    /// rests at start_y; past it, the list moves up one scaled row per extra index. Example:
    /// start_y 100, item_height 40, scale y 1, max_count 4 and optionIdx 6 give 100 + 40 * 1 * 2 =
    /// 180.
    /// </summary>
    protected void chooseGridOption(Transform list, float start_y, float item_height, int max_count)
    {
        UIGrid grid = list.GetComponent<UIGrid>();
        if (optionIdx >= max_count)
        {
            grid.transform.localPosition = new Vector3(grid.transform.localPosition.x,
                                                                 start_y + item_height * grid.transform.localScale.y * (optionIdx - max_count),
                                                                 grid.transform.localPosition.z);
        }
        else
        {
            grid.transform.localPosition = new Vector3(grid.transform.localPosition.x,
                                                                 start_y,
                                                                 grid.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Puts the cursor back on option 0 and, if cat has a registered grid, returns that grid to its
    /// resting y; optionCat itself is left unchanged.
    /// </summary>
    protected void resetGridOption(int cat)
    {
        optionIdx = 0;
        if (scroll_view_info.ContainsKey(cat))
        {
            chooseGridOption(scroll_view_info[cat].list, scroll_view_info[cat].start_y, scroll_view_info[cat].item_height, scroll_view_info[cat].item_count);
        }
    }

    /// <summary>
    /// Moves the cursor forward to the first following category that has options, wrapping past the
    /// end, and highlights that category's first item. Null or empty categories are stepped over by
    /// advancing optionCat anyway; if none qualifies, the Length steps bring optionCat back to
    /// where it began. Example with 3 categories, cursor in 0 and category 1 empty: the first pass
    /// sets optionCat to 1, the second finds category 2 and selects its option 0.
    /// </summary>
    void moveToNextOptionCat()
    {
        List<Transform> options = all_options[optionCat];
        for (int i = 0; i < all_options.Length; ++i)
        {
            int next_cat = (optionCat + 1) % all_options.Length;
            // The move happens only while optionIdx is valid in the starting list, because that
            // item is unhighlighted first; otherwise each pass just steps optionCat.
            if (all_options[next_cat] != null && all_options[next_cat].Count > 0 && optionIdx < options.Count)
            {
                options[optionIdx].localScale = Vector3.one;
                if (options[optionIdx].GetComponent<UIButton>() != null)
                    options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
                optionCat = next_cat;
                optionIdx = 0;
                options = all_options[optionCat];
                options[optionIdx].localScale = select_scale;
                if (options[optionIdx].GetComponent<UIButton>() != null)
                    options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
                if (options[optionIdx].GetComponent<UIToggle>() != null)
                    options[optionIdx].GetComponent<UIToggle>().value = true;
                break;
            }
            optionCat = next_cat;
        }
    }

    /// <summary>
    /// Backward counterpart of moveToNextOptionCat: from category 0 it does nothing. Otherwise it
    /// steps back over null or empty categories and selects option 0 of the first one with items.
    /// Hover and Normal are set only on enabled buttons here.
    /// </summary>
    void moveToLastOptionCat()
    {
        if (optionCat == 0)
        {
            return;
        }
        List<Transform> options = all_options[optionCat];
        for (int i = 0; i < all_options.Length; ++i)
        {
            // Adding Length keeps the modulo non-negative; from category 2 of 3 this gives 1.
            int prev_cat = (all_options.Length + optionCat - 1) % all_options.Length;
            if (all_options[prev_cat] != null && all_options[prev_cat].Count > 0)
            {
                options[optionIdx].localScale = Vector3.one;
                if (options[optionIdx].GetComponent<UIButton>() != null &&
                    options[optionIdx].GetComponent<UIButton>().isEnabled)
                    options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
                optionCat = prev_cat;
                optionIdx = 0;
                options = all_options[optionCat];
                options[optionIdx].localScale = select_scale;
                if (options[optionIdx].GetComponent<UIButton>() != null &&
                    options[optionIdx].GetComponent<UIButton>().isEnabled)
                    options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
                if (options[optionIdx].GetComponent<UIToggle>() != null)
                    options[optionIdx].GetComponent<UIToggle>().value = true;
                break;
            }
            optionCat = prev_cat;
        }
    }

    /// <summary>
    /// Runs in a fixed order. It first runs the base first-update hook, then returns early for
    /// keyboard or no pad, then closes on select. After that come top category switching, the
    /// one-time first highlight and the range check of the cursor, then throttled stick movement,
    /// and finally atk or prop.
    /// </summary>
    public override void onUpdate()
    {
        base.onUpdate();
        // With a keyboard or no pad, nothing below runs, including the close keys.
        if (RocketPad.getInstance()._padType == PadType.Keyboard || RocketPad.getInstance()._padType == PadType.None)
        {
            return;
        }
        if (RocketPad.getInstance().isKeyUp("select"))
        {
            // close is delivered as a message, so it reaches any component on this object that has
            // a close method.
            transform.SendMessage("close");
        }
        else if (all_options != null)
        {
            if (top_cats.Count > 0)
            {
                // First call with top categories: entry 0 is highlighted at a fixed 1.05 scale
                // rather than select_scale.
                if (topCatIdx == -1)
                {
                    topCatIdx = 0;
                    top_cats[topCatIdx].localScale = Vector3.one * 1.05f;
                    top_cats[topCatIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
                }
                if (RocketPad.getInstance().isKeyUp("l1"))
                {
                    top_cats[topCatIdx].localScale = Vector3.one;
                    top_cats[topCatIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
                    // Moves left with wrap-around: with 3 categories, index 0 goes to 2.
                    topCatIdx = (top_cats.Count + topCatIdx - 1) % top_cats.Count;
                    top_cats[topCatIdx].localScale = select_scale;
                    top_cats[topCatIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);

                    // OnClick is sent to the newly highlighted button; afterwards the cursor
                    // returns to option 0 and, if optionCat has a grid, that grid goes back to its
                    // resting y.
                    top_cats[topCatIdx].SendMessage("OnClick");
                    optionIdx = 0;
                    if (scroll_view_info.ContainsKey(optionCat))
                    {
                        chooseGridOption(scroll_view_info[optionCat].list, scroll_view_info[optionCat].start_y, scroll_view_info[optionCat].item_height, scroll_view_info[optionCat].item_count);
                    }
                    SoundManager.getInstance().play("select");
                }
                else if (RocketPad.getInstance().isKeyUp("r1") && topCatIdx < top_cats.Count - 1)
                {
                    top_cats[topCatIdx].localScale = Vector3.one;
                    top_cats[topCatIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
                    topCatIdx = (topCatIdx + 1) % top_cats.Count;
                    top_cats[topCatIdx].localScale = select_scale;
                    top_cats[topCatIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);

                    top_cats[topCatIdx].SendMessage("OnClick");
                    optionIdx = 0;
                    if (scroll_view_info.ContainsKey(optionCat))
                    {
                        chooseGridOption(scroll_view_info[optionCat].list, scroll_view_info[optionCat].start_y, scroll_view_info[optionCat].item_height, scroll_view_info[optionCat].item_count);
                    }
                    SoundManager.getInstance().play("select");
                }

            }

            // The cursor's current category list; reassigned below if the cursor falls back to
            // category 0.
            List<Transform> options = all_options[optionCat];

            // Highlights option 0 the first time the current category has items; lastOptionIdx
            // then becomes 0, so this runs only once.
            if (lastOptionIdx == -1 && options.Count > 0)
            {
                optionIdx = 0;
                lastOptionIdx = 0;
                if (optionIdx < options.Count)
                {
                    options[optionIdx].localScale = select_scale;
                    if (options[optionIdx].GetComponent<UIButton>() != null &&
                        options[optionIdx].GetComponent<UIButton>().isEnabled)
                        options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
                    if (options[optionIdx].GetComponent<UIToggle>() != null)
                        options[optionIdx].GetComponent<UIToggle>().value = true;
                }

            }
            // If the index is out of range for this list, including when the list is empty, the
            // cursor falls back to option 0 of category 0, which is highlighted only if category 0
            // has items.
            if (optionIdx >= options.Count)
            {
                optionIdx = 0;
                optionCat = 0;
                options = all_options[optionCat];
                if (optionIdx < options.Count)
                {
                    options[optionIdx].localScale = select_scale;
                    if (options[optionIdx].GetComponent<UIButton>() != null &&
                        options[optionIdx].GetComponent<UIButton>().isEnabled)
                        options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
                    if (options[optionIdx].GetComponent<UIToggle>() != null)
                        options[optionIdx].GetComponent<UIToggle>().value = true;
                }
            }

            //处理上下移动
            if (Time.realtimeSinceStartup - check_option_time >= 0.2f)
            {
                // Positive y moves to the previous item; at option 0 nothing moves, so given the
                // guard the modulo just yields optionIdx - 1.
                if (RocketPad.getInstance().axis.y > 0.5f)
                {
                    if (optionIdx > 0)
                    {
                        options[optionIdx].localScale = Vector3.one;
                        if (options[optionIdx].GetComponent<UIButton>() != null &&
                            options[optionIdx].GetComponent<UIButton>().isEnabled)
                            options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
                        optionIdx = (options.Count + optionIdx - 1) % options.Count;
                        options[optionIdx].localScale = select_scale;
                        if (options[optionIdx].GetComponent<UIButton>() != null &&
                            options[optionIdx].GetComponent<UIButton>().isEnabled)
                            options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
                        if (options[optionIdx].GetComponent<UIToggle>() != null)
                            options[optionIdx].GetComponent<UIToggle>().value = true;
                        if (scroll_view_info.ContainsKey(optionCat))
                        {
                            chooseGridOption(scroll_view_info[optionCat].list, scroll_view_info[optionCat].start_y, scroll_view_info[optionCat].item_height, scroll_view_info[optionCat].item_count);
                        }
                        SoundManager.getInstance().play("select");
                    }

                    // The timer restarts even when no move was made, so a held stick still waits
                    // 0.2 seconds between checks.
                    check_option_time = Time.realtimeSinceStartup;
                }
                else if (RocketPad.getInstance().axis.y < -0.5f)
                {
                    // Down moves to the next item but stops at the last one; there is no wrap to
                    // the top.
                    if (optionIdx < options.Count - 1)
                    {
                        options[optionIdx].localScale = Vector3.one;
                        if (options[optionIdx].GetComponent<UIButton>() != null &&
                            options[optionIdx].GetComponent<UIButton>().isEnabled)
                            options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
                        optionIdx = (optionIdx + 1) % options.Count;
                        options[optionIdx].localScale = select_scale;
                        if (options[optionIdx].GetComponent<UIButton>() != null &&
                            options[optionIdx].GetComponent<UIButton>().isEnabled)
                            options[optionIdx].GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
                        if (options[optionIdx].GetComponent<UIToggle>() != null)
                            options[optionIdx].GetComponent<UIToggle>().value = true;
                        if (scroll_view_info.ContainsKey(optionCat))
                        {
                            chooseGridOption(scroll_view_info[optionCat].list, scroll_view_info[optionCat].start_y, scroll_view_info[optionCat].item_height, scroll_view_info[optionCat].item_count);
                        }
                        SoundManager.getInstance().play("select");
                    }

                    check_option_time = Time.realtimeSinceStartup;
                }
            }


            // atk clicks the current item and then, unless the cursor is in the last category,
            // advances to the next non-empty category with its first item highlighted.
            if (RocketPad.getInstance().isKeyUp("atk"))
            {
                if (optionIdx < options.Count)
                {
                    options[optionIdx].SendMessage("OnClick");
                    if (optionCat < all_options.Length - 1)
                    {
                        moveToNextOptionCat();
                    }
                }

            }
            else if (RocketPad.getInstance().isKeyUp("prop"))
            {
                RocketPad.getInstance().updateLastKeyTime("prop", 0);
                // prop goes back: in category 0 it closes the panel, otherwise it moves the cursor
                // to the previous non-empty category.
                if (optionCat == 0)
                {
                    transform.SendMessage("close");
                }
                else
                {
                    moveToLastOptionCat();
                }
            }

        }
        else if (RocketPad.getInstance().isKeyUp("prop"))
        {
            // Without option lists, prop still closes the panel.
            transform.SendMessage("close");
        }

    }
}
