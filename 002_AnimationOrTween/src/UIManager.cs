/*
 * Keeps every open UI panel under one container, indexed by name. Panels come from the inspector
 * array or are loaded by name when first activated. Hidden panels can be pushed onto a stack and
 * restored in order. Awake sets the shared instance, Start registers and opens the starting
 * panels, and Update opens one queued panel, shows at most one queued tip every 0.3 seconds and
 * drives the resource loader each frame.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class UIManager : MonoBehaviour {
	/// <summary>
	/// This is set in Awake and cleared in OnDestroy, so getInstance returns null before the first
	/// Awake and after the manager is destroyed.
	/// </summary>
	protected static UIManager instance = null;

	public GameObject container;
	public GameObject[] panels;
	public string[] initPanels;
	/// <summary>
	/// This holds only live panels. A pushed panel leaves the dictionary, so activating the same
	/// name while it is stacked loads a new copy.
	/// </summary>
	protected Dictionary<string, GameObject> panelsByName = new Dictionary<string, GameObject>();
	protected Stack<GameObject> panelsStack = new Stack<GameObject>();
	/// <summary>
	/// This is the realtime at which the last tip was shown, used to space tips 0.3 seconds apart.
	/// </summary>
	protected float last_tips = 0;
	protected List<Tips> tips = new List<Tips>();
	/// <summary>
	/// A name set here is opened on the next Update and then cleared, so only the last name
	/// requested within one frame is opened.
	/// </summary>
	public string asyncPanel = string.Empty;
	public int depth = 1;

	void Start () {
		GameObject panel;
		//dump components to dictionary
		if (panels != null) {
			for(int i=0; i<panels.Length; i++) {
				panel = panels[i];
				// Two panels with the same name would make Add throw, so each entry in panels
				// needs a unique name.
				panelsByName.Add (panel.name, panel);
				PanelBase compPanel = panel.GetComponent<PanelBase>();
				if(compPanel!=null) compPanel.activePanel();
			}
		}

		// The container is rescaled only when the screen is relatively taller than 960×640. At
		// 960×720, scale1 is 1.0 and scale2 is about 0.889, so the else branch sets the scale to
		// 1.333 / 1.5 ≈ 0.889. At 1136×640 the first branch runs and nothing changes.
		float scale1 = 960.0f / (float)Screen.width;
		float scale2 = 640.0f / (float)Screen.height;
		if(scale1 < scale2) {
			
		} else {
			//设置为适应屏幕大小
			//容器也需要缩放
			float scale_num = 1.5f;
			float ratio = (float)Screen.width / (float)Screen.height;
			container.transform.localScale = Vector3.one * ratio / scale_num;
		}

		for (var i=0; i<initPanels.Length; i++) {
			activePanel(initPanels[i], true);
		}
	}

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		if (!string.IsNullOrEmpty(asyncPanel)) {
			getInstance().activePanel (asyncPanel, true, false, false, false);
			asyncPanel = string.Empty;
		}

		// Tips are queued and shown one at a time, oldest first. Each tip object is given a
		// DelayDestroy with delay 3.
		if ((Time.realtimeSinceStartup - last_tips >= 0.3f)&&(tips.Count > 0)) {
			GameObject obj = PanelBase.addChildGameObject(container.transform.Find("TipsPanel"), "prefab/ui/public/TipsItem", "TipsItem");
			PanelBase.setChildLabelText(obj.transform, "Label", tips[0].content);
			PanelBase.setChildLabelColor (obj.transform, "Label", tips[0].clr);
			DelayDestroy d = obj.AddComponent<DelayDestroy> ();
			d.delay = 3;
			tips.RemoveAt(0);
			last_tips = Time.realtimeSinceStartup;
		}
		ResourceLoader.getInstance().loadAll();
	}
	
	public static UIManager getInstance()
	{
		return instance;
	}
	public Dictionary<string, GameObject> getAllPanels()
	{
		return panelsByName;
	}
	/// <summary>
	/// An unknown name with act true is loaded asynchronously through initPanel, so the panel does
	/// not exist yet when this call returns. With act false, a panel that has a PanelBase is
	/// deactivated and then destroyed unless it is persistent. A panel without a PanelBase is left
	/// as it is.
	/// </summary>
	public void activePanel(string ui, bool act=true, bool effect=false, bool isResetPanelDepth=false, bool scale_zero_first=false) {
		if (act) { //需要激活
			if (!panelsByName.ContainsKey(ui)) {
				initPanel(ui, act, effect, isResetPanelDepth, scale_zero_first);
			} else {
				panelsByName[ui].SetActive(act);
				UIPanel widget = panelsByName[ui].GetComponent<UIPanel>();
				if(widget!=null) {
					NGUITools.UpdateWidgetCollider(widget.gameObject);
				}
				if (isResetPanelDepth) {
					resetPanelDepth(panelsByName[ui]);
				}
			}
		} else { //需要取消激活
			if (!panelsByName.ContainsKey(ui)) {
				return;
			}
			PanelBase panelBase = panelsByName[ui].GetComponent<PanelBase>();
			if (panelBase != null) {
				panelsByName[ui].GetComponent<PanelBase>().deactivePanel();
				if (!panelBase.isPersisten) {
					Destroy(panelsByName[ui]);
					panelsByName.Remove(ui);
				}
			}
		}
	}
	/// <summary>
	/// The callback checks the name again so that two overlapping loads of the same panel add only
	/// one copy. The new child is registered while inactive and then passed back through
	/// activePanel, which now finds it in the dictionary and switches it on.
	/// </summary>
	public void initPanel(string ui, bool act, bool effect=false, bool isResetPanelDepth=true, bool scale_zero_first=false) {
		ResourceHelper.Instantiate("panel/"+ui, "panel/"+ui, delegate(string name, UnityEngine.Object obj) {
			if (panelsByName.ContainsKey(ui)) {
				return;
			}
			GameObject child = UnityEngine.Object.Instantiate(obj) as GameObject;
			Vector3 pos = child.transform.localPosition;
			child.transform.name = ui;
			// Setting parent keeps the world position, so the prefab's local position is saved
			// first and restored afterwards.
			child.transform.parent = container.transform;
			child.transform.localPosition = pos;
			child.SetActive(false);

			if (scale_zero_first) {
				child.transform.localScale = Vector3.zero;
			} else {
				child.transform.localScale = (obj as GameObject).transform.localScale;
			}

			UIAnchor anchor = child.GetComponent<UIAnchor>();
			if (anchor != null) {
				anchor.container = container;
			}
			if (effect) {
				TweenAlpha tween = child.AddComponent<TweenAlpha>();
				tween.from = 0;
				tween.to = 1;
				tween.duration = 0.6f;
				tween.ResetToBeginning();
				tween.enabled = true;
			}
			panelsByName.Add(ui, child);
			
			activePanel(ui, act, effect, isResetPanelDepth, scale_zero_first);
		}, false, true, true);
	}
	//重新设置某个UI的深度，会包括所以子UI的深度
	public void resetPanelDepth(UIPanel parent, int new_depth) {
		UIPanel[] childPanels = parent.GetComponentsInChildren<UIPanel>();
		for (int i=0; i<childPanels.Length; i++) {
			childPanels[i].depth = new_depth * 50 + i;
		}
		parent.depth = new_depth * 50;
	}
	public void resetPanelDepth(GameObject ui) {
		NGUITools.BringForward(ui);
	}
	public void activePanelAsync(string panel)
	{
		asyncPanel = panel;
	}
	/// <summary>
	/// This returns false for names that are not open. The panel is hidden and told through onPush
	/// before it moves from the dictionary onto the stack.
	/// </summary>
	public bool pushPanel(string ui)
	{
		if (!panelsByName.ContainsKey(ui)) {
			return false;
		}
		
		GameObject panel = panelsByName[ui];

		panel.SetActive(false);
		panel.GetComponent<PanelBase>().onPush();
		panelsStack.Push(panel);
		panelsByName.Remove(ui);
		return true;
	}

	public void addLoading()
	{
		activePanel("LoadingUIPanel", true);
	}

	public void removeLoading()
	{
		activePanel("LoadingUIPanel", false);
	}
	
	/// <summary>
	/// The top panel is restored only when no live panel has taken its name meanwhile. Otherwise it
	/// is just popped off the stack and left inactive.
	/// </summary>
	public void popPanel()
	{
		if (panelsStack.Count == 0) {
			return;
		}
		
		GameObject panel = panelsStack.Peek();
		string ui = panel.transform.name;
		if (!panelsByName.ContainsKey(ui)) {
			panel.SetActive(true);
			panel.GetComponent<PanelBase>().onPop();
			panelsByName.Add(ui, panel);
		}
		panelsStack.Pop();
	}

	public void popAllPanelsAndDestroy()
	{
		if (panelsStack.Count == 0) {
			return;
		}

		// ToArray walks the stack from top to bottom, so the most recently pushed panel is
		// deactivated first.
		GameObject[] list = panelsStack.ToArray();
		if (list != null) {
			for(int i=0; i<list.Length; i++) {
				GameObject panel = list[i];
				panel.GetComponent<PanelBase>().deactivePanel();
				Destroy(panel);
			}
		}
		panelsStack.Clear();
	}

	public bool isPanelActive(string ui)
	{
		if (!panelsByName.ContainsKey(ui)) {
			return false;
		}
		return panelsByName[ui].activeSelf;
	}
	/// <summary>
	/// Matching panels are gathered first and closed afterwards, because activePanel can remove
	/// entries from panelsByName, and removing entries during the foreach would break the
	/// enumeration.
	/// </summary>
	public void deactiveAllModelPanel() {
		List<GameObject> panels = new List<GameObject>();
		foreach (KeyValuePair<string, GameObject> pair in panelsByName) {
			GameObject obj = pair.Value;
			if (obj!=null) {
				PanelBase panel = obj.GetComponent<PanelBase>();
				if (panel!=null && panel.isModel) {
					panels.Add(obj);
				}
			}
		}
		for (int i=0; i<panels.Count; i++) {
			activePanel(panels[i].transform.name, false);
		}
	}
	public bool hasModelPanel() {
		foreach (KeyValuePair<string, GameObject> pair in panelsByName) {
			GameObject obj = pair.Value;
			if (obj!=null) {
				PanelBase panel = obj.GetComponent<PanelBase>();
				if (panel!=null && panel.isModel) {
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Every live panel with a PanelBase is deactivated, but stacked panels are not touched here.
	/// </summary>
	void OnDestroy() {
		foreach (KeyValuePair<string, GameObject> pair in panelsByName) {
			GameObject obj = pair.Value;
			if (obj!=null) {
				PanelBase panelBase = obj.GetComponent<PanelBase>();
				if (panelBase != null) {
					panelBase.deactivePanel();
				}
			}
		}
		panelsByName.Clear();
		instance = null;
	}

	/// <summary>
	/// The tip is only queued here; Update shows it when the 0.3-second gap has passed.
	/// </summary>
	public void showTips(string tips_content, Color clr)
	{
		Tips tip = new Tips ();
		tip.content = tips_content;
		tip.clr = clr;
		tips.Add (tip);
	}
}
