/*
 * Shows a modal yes/no dialog whose text and callbacks are set through static fields before
 * openPanel is called. Callers fill title, the button captions, hideCancelButton and the two
 * delegates. activePanel reads them, pauses the game and registers the visible buttons as
 * pad-selectable options. confirm and cancel close the panel first and then run the matching
 * delegate. deactivePanel clears the captions and the hide flag and restores Game.timeScale, but
 * title and the delegates stay set until they are overwritten or reset is called.
 */
using UnityEngine;


public class MessagePanel : JoyPanelBase
{
	/// <summary>
	/// Set in Awake, so the button scripts reach whichever panel instance woke last.
	/// </summary>
	public static MessagePanel instance;
	public static OnButtonClick delegateConfirmButtonClick;
	public static OnButtonClick delegateCancelButtonClick;
	
	public static bool hideCancelButton = false;

    public static string title = string.Empty;
    public static string confirmButtonTitle = string.Empty;
    public static string cancelButtonTitle = string.Empty;
	
	// Use this for initialization
	void Start() {
		
		
	}

    void Awake()
    {
        instance = this;
    }
	
	// Update is called once per frame
	void Update() {
		base.onUpdate ();
	}
	
	public static void openPanel() {
		UIManager.getInstance().activePanel("MessagePanel", true, true, false, false);
	}
	
	public static void closePanel(){
		UIManager.getInstance().activePanel("MessagePanel", false, false, false, false);
	}
	
	public override void activePanel() {
		base.activePanel();
		this.isModel = true;
		this.isPersisten = false;
        
		// Game time stops while the dialog is up, and deactivePanel puts back Game.timeScale.
		Time.timeScale = 0;
		
		resizeOptions(1);

        setChildLabelText(transform, "TitleLabel", title);

        if (!string.IsNullOrEmpty(confirmButtonTitle))
        {
            setChildLabelText(transform, "BtnPanel/YesButton/Label", confirmButtonTitle);
        }

        if (!string.IsNullOrEmpty(cancelButtonTitle))
		{
            setChildLabelText(transform, "BtnPanel/NoButton/Label", cancelButtonTitle);
        }

        // Yes is always option zero of row zero, and No follows it only when it is shown.
        all_options[0].Add(transform.Find("BtnPanel/YesButton"));
        if (hideCancelButton)
        {
            // With one button, Yes moves to x = 0 in its parent and keeps its own height.
            transform.Find("BtnPanel/YesButton").transform.localPosition = new Vector3(0, transform.Find("BtnPanel/YesButton").transform.localPosition.y, 0);
            transform.Find("BtnPanel/NoButton").gameObject.SetActive(false);
        }
        else
        {
            all_options[0].Add(transform.Find("BtnPanel/NoButton"));
        }
    }

    public override void deactivePanel()
    {
        base.deactivePanel();

        hideCancelButton = false;
        confirmButtonTitle = string.Empty;
        cancelButtonTitle = string.Empty;

        Time.timeScale = Game.timeScale;
    }
	
	public static void reset() {
		delegateCancelButtonClick = null;
		delegateConfirmButtonClick = null;
	}
	
	public void confirm() {
		UIManager.getInstance().activePanel(this.transform.name, false, false, false, false);
		
		if (delegateConfirmButtonClick != null) {
			delegateConfirmButtonClick.Invoke();
		}
	}
	
	public void cancel() {
		UIManager.getInstance().activePanel(this.transform.name, false, false, false, false);
		
		if (delegateCancelButtonClick != null) {
			delegateCancelButtonClick.Invoke();
		}
	}
	
	public void close() {
		this.cancel();
	}
}
