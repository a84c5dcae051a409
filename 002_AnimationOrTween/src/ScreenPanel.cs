/*
 * A non-modal panel that, on activation, looks up the area of the current player's scene and
 * switches the Region sprite for areas 20 and 30.
 */
using UnityEngine;

public class ScreenPanel : PanelBase
{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public override void activePanel() {
		base.activePanel ();
		this.isModel = false;

        int areaid = 0;
        SceneChangeConfigData.getInstance().getChangeSceneInfoById(GamePlayerManager.getInstance().CurPlayer.mIsceneID, out areaid);
        // Any other area ID leaves the Region sprite as it was.
        if (areaid == 20)
        {
            setChildSpriteName("Region", "Regional2", true);
        }
        else if (areaid == 30)
        {
            setChildSpriteName("Region", "Regional3", true);
        }
    }

    public override void deactivePanel()
    {
        base.deactivePanel();
    }
}
