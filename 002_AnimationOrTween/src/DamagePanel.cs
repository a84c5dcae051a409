/*
 * Shows floating combat numbers over an owner: hurt, miss, crit, HP and MP gains. Each call
 * activates one child, places it above the owner in UI space and replays its tweens. The last
 * placed child is remembered in tempObj. enable schedules destory two seconds later, which rewinds
 * that child's tweens, hides every child, removes this component and hands the object to ObjPool.
 */
using UnityEngine;
public class DamagePanel : MonoBehaviour
{
    public Transform owner;
    private float distance;
    public Camera ui_camera;
    protected float size_y = 2f;
    /// <summary>
    /// Child last passed to SetPos; destory resets tweens only under its first child.
    /// </summary>
    protected GameObject tempObj;

    public DamagePanel() { }
    public void enable()
    {
        // Invoke calls destory by name after two seconds of scaled time, so a Time.timeScale of 0
        // holds the number on screen.
        Invoke("destory", 2f);
    }

    // Use this for initialization
    void Start()
    {
    }

    private float MinHeight = 0.35f;
    private float MaxHeight = 0.4f;

    /// <summary>
    /// Points every TweenPosition on obj to one side by forcing the sign of from.x and to.x. A to.x
    /// of -30 becomes 30 for direction 1 and stays -30 for -1.
    /// </summary>
    void changeDirection(GameObject obj, int direction)
    {
        TweenPosition[] tweenPositions = obj.GetComponents<TweenPosition>();
        for (int i = 0; i < tweenPositions.Length; ++i)
        {
            tweenPositions[i].to.x = Mathf.Abs(tweenPositions[i].to.x) * direction;
            tweenPositions[i].from.x = Mathf.Abs(tweenPositions[i].from.x) * direction;
        }

    }

    /// <summary>
    /// player picks the PlayerHurt child, otherwise MonsterHurt; the label's own tweens are then
    /// aimed by direction.
    /// </summary>
    public void hurt(bool player, int damage, int direction = 1)
    {
        GameObject baseobj;
        if (player)
        {
            baseobj = transform.Find("PlayerHurt").gameObject;
        }
        else
        {
            baseobj = transform.Find("MonsterHurt").gameObject;
        }

        baseobj.SetActive(true);
        SetPos(baseobj);

        GameObject obj = baseobj.transform.Find("Label").gameObject;
        obj.GetComponent<UILabel>().text = damage.ToString();
        changeDirection(obj, direction);
    }

    public void critDamage(int damage, int direction)
    {
        GameObject critobj = transform.Find("Crit").gameObject;
        critobj.SetActive(true);

        GameObject obj = transform.Find("Crit/Label").gameObject;
        obj.GetComponent<UILabel>().text = damage.ToString();
        SetPos(critobj);
    }

    public void miss(bool player, int direction = 1)
    {
        GameObject obj;
        if (player)
        {
            obj = transform.Find("PlayerMiss").gameObject;
        }
        else
        {
            obj = transform.Find("MonsterMiss").gameObject;
        }

        obj.SetActive(true);
        SetPos(obj);

        changeDirection(obj.transform.Find("Sprite").gameObject, direction);
    }

    /// <summary>
    /// Rewinds every TweenAlpha under trans to its start and sets whether it runs; the scale and
    /// position versions below do the same for their tween types.
    /// </summary>
    private void ResetAllTweenAlpha(Transform trans, bool enabled = false)
    {
        TweenAlpha[] tweenAlphas = trans.GetComponentsInChildren<TweenAlpha>();
        for (int i = 0; i < tweenAlphas.Length; i++)
        {
            tweenAlphas[i].ResetToBeginning();
            tweenAlphas[i].enabled = enabled;
        }
    }

    private void ResetAllTweenScale(Transform trans, bool enabled = false)
    {
        TweenScale[] tweenScales = trans.GetComponentsInChildren<TweenScale>();
        for (int i = 0; i < tweenScales.Length; i++)
        {
            tweenScales[i].ResetToBeginning();
            tweenScales[i].enabled = enabled;
        }
    }

    private void ResetAllTweenPosition(Transform trans, bool enabled = false)
    {
        TweenPosition[] tweenPositions = trans.GetComponentsInChildren<TweenPosition>();
        for (int i = 0; i < tweenPositions.Length; i++)
        {
            tweenPositions[i].ResetToBeginning();
            tweenPositions[i].enabled = enabled;
        }
    }

    /// <summary>
    /// Rewinds and stops the tweens under the last shown child, hides all seven children so a
    /// pooled object starts blank, then removes this component and passes the GameObject to
    /// ObjPool.
    /// </summary>
    private void destory()
    {
        ResetAllTweenAlpha(tempObj.transform.GetChild(0), false);
        ResetAllTweenPosition(tempObj.transform.GetChild(0), false);
        ResetAllTweenScale(tempObj.transform.GetChild(0), false);
        transform.Find("PlayerHurt").gameObject.SetActive(false);
        transform.Find("PlayerMiss").gameObject.SetActive(false);
        transform.Find("MonsterHurt").gameObject.SetActive(false);
        transform.Find("MonsterMiss").gameObject.SetActive(false);
        transform.Find("Crit").gameObject.SetActive(false);
        transform.Find("SpriteHP").gameObject.SetActive(false);
        transform.Find("SpriteMP").gameObject.SetActive(false);
        Destroy(this);
        ObjPool.add(gameObject);
    }

    public void addHP(int hp)
    {
        Transform sprite = transform.Find("SpriteHP");
        UILabel label = sprite.Find("LabelHP").GetComponent<UILabel>();
        label.text = hp.ToString();
        sprite.gameObject.SetActive(true);
        SetPos(sprite.gameObject);
    }

    public void addMP(int mp)
    {
        Transform sprite = transform.Find("SpriteMP");
        UILabel label = sprite.Find("LabelMP").GetComponent<UILabel>();
        label.text = mp.ToString();
        sprite.gameObject.SetActive(true);
        SetPos(sprite.gameObject);
    }

    private void SetPos(GameObject obj)
    {
        tempObj = obj;
        // Without an owner the child stays where it is and its tweens are not restarted, though
        // tempObj is still recorded.
        if (owner == null) return;
        if (ui_camera == null)
            ui_camera = UICamera.mainCamera;

        //获取TARGET位置
        Vector3 owner_pos = owner.position;
        // The number appears 2 world units above the owner's pivot.
        //获取UI目标的空间位置
        Vector3 world_pos = new Vector3(owner_pos.x, owner_pos.y + size_y, owner_pos.z);
        //将世界空间位置转换成屏幕空间位置
        Vector3 screen_pos = Camera.main.WorldToViewportPoint(world_pos);
        //将屏幕空间位置转换成UI位置
        screen_pos = ui_camera.ViewportToWorldPoint(screen_pos);
        // WorldToViewportPoint returns z as distance from the game camera, and
        // ViewportToWorldPoint reuses it as depth for the UI camera, so z is cleared afterwards.
        screen_pos.z = 0f;
        //修改UI的世界空间位置
        Transform ui_transform = obj.transform;
        ui_transform.position = screen_pos;
        // Each shown object keeps its tweens on its first child; restarting them here plays its
        // animation from the start on every call.
        ResetAllTweenAlpha(obj.transform.GetChild(0), true);
        ResetAllTweenScale(obj.transform.GetChild(0), true);
        ResetAllTweenPosition(obj.transform.GetChild(0), true);
    }

}
