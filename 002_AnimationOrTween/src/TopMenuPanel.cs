/*
 * Runs the top bar each frame. It shows or hides the virtual joystick and control panel, moves
 * between map views on the y key, and opens the pause menu on select. With a virtual pad, the
 * joystick is visible when no guide talk waits for Next or, with no guide at all, when time runs
 * and neither an NPC panel nor a talk panel exists. With any other pad type, the joystick is
 * hidden.
 */
using System.Collections.Generic;
using UnityEngine;

public class TopMenuPanel : PanelBase
{
    List<KeyValuePair<string, int>> topRightRankList = new List<KeyValuePair<string, int>>();

	MapType mapType = MapType.SmallMap;

	// Use this for initialization
	void Start () {
	}
	
    void OnDestroy()
    {
    }

    public override void activePanel()
    {
        base.activePanel();
        this.isModel = false;
    }

    // Update is called once per frame
    void Update () {
		
		// The guide panel has priority: while it exists, only its Next button decides, and the
		// return skips the map and menu keys for that frame.
		if (RocketPad.getInstance()._padType == PadType.Virtual) {
			
			if (GuidePanel.instance != null) {
				if (EasyJoyStickController.instance != null && 
					EasyJoyStickController.instance.gameObject.activeSelf &&
					GuidePanel.instance.transform.Find("TalkPanel/NextButton").gameObject.activeSelf) {
						
						EasyJoyStickController.instance.gameObject.SetActive(false);
						ControlPanel.instance.gameObject.SetActive(false);
				}
				else if (EasyJoyStickController.instance != null && 
					!EasyJoyStickController.instance.gameObject.activeSelf &&
					!GuidePanel.instance.transform.Find("TalkPanel/NextButton").gameObject.activeSelf) {
						
						EasyJoyStickController.instance.gameObject.SetActive(true);
						ControlPanel.instance.gameObject.SetActive(true);
				}
				return;
			}
			else {
				if (EasyJoyStickController.instance != null) {
					if (EasyJoyStickController.instance.gameObject.activeSelf && Time.timeScale == 0f) {
						
						EasyJoyStickController.instance.gameObject.SetActive(false);
						ControlPanel.instance.gameObject.SetActive(false);
					}
					else if (!EasyJoyStickController.instance.gameObject.activeSelf && Time.timeScale > 0f) {
						
						EasyJoyStickController.instance.gameObject.SetActive(true);
						ControlPanel.instance.gameObject.SetActive(true);
					}
						
					// This second check also hides the stick while an NPC panel or talk panel
					// instance exists, even when time runs.
					if (EasyJoyStickController.instance.gameObject.activeSelf) {
						if (Time.timeScale == 0f || NpcPanel.instance != null || TalkPanel.instance != null) {
							
							EasyJoyStickController.instance.gameObject.SetActive(false);
							ControlPanel.instance.gameObject.SetActive(false);
						}
					}
					else if (Time.timeScale > 0f && NpcPanel.instance == null && TalkPanel.instance == null) {
						
						EasyJoyStickController.instance.gameObject.SetActive(true);
						ControlPanel.instance.gameObject.SetActive(true);
					}
				}
			}
		}
		else if (EasyJoyStickController.instance != null && EasyJoyStickController.instance.gameObject.activeSelf) {
			EasyJoyStickController.instance.gameObject.SetActive(false);
			ControlPanel.instance.gameObject.SetActive(false);
		}
        
		if (RocketPad.getInstance().isKeyUp("y")) {
            
			// The first press closes the small map and leaves None. After that, presses move
			// between BigMap and None, so the small map shows only at the start.
			if (mapType == MapType.BigMap) {
				UIManager.getInstance().activePanel("MapPanel", false, false, false, false);
				mapType = MapType.None;
			}
			else if (mapType == MapType.SmallMap) {
				UIManager.getInstance().activePanel("SmallMapPanel", false, false, false, false);
				mapType = MapType.None;
			}
			else {
				mapType = MapType.BigMap;
			}
			
			if (mapType == MapType.BigMap) {
				UIManager.getInstance().activePanel("MapPanel", true, false, false, false);
			}
			else if (mapType == MapType.SmallMap) {
				UIManager.getInstance().activePanel("SmallMapPanel", true, false, false, false);
			}
			
			SoundManager.getInstance().play("closeUI");
		}
        // The menu opens only while time runs, so select does nothing while a pausing panel is up.
        if (Time.timeScale > 0 && RocketPad.getInstance().isKeyUp("select"))
        {
            NavigatorPanel.openPanel();
        }
    }
}
