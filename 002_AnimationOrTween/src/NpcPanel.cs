/*
 * Shows the menu that pops up beside an NPC, built from the static npc config and owner transform
 * set before opening. Activation hides the map and zooms the main camera to 80% of its
 * orthographic size over 0.5 s. For each configured function it finds the button, attaches a
 * NpcPanelAction, fades the button in and tweens it to a numbered slot. Deactivation shows the map
 * again and rewinds and removes the zoom tween. Each frame the pad stick moves a highlight among
 * up to four buttons, atk clicks the highlighted one and prop closes the panel.
 */
using Schemas;
using UnityEngine;


public class NpcPanel : PanelBase
{
	public static NpcPanel instance;
	public static Transform owner;
	public static NpcConfigNpc npc;
	
	protected Camera ui_camera;

	protected float old_orth_size;
	protected float start_time;
	
	private int groceiesID;

	private Transform leftBtn;
	private Transform rightBtn;
	private Transform upBtn;
	private Transform downBtn;
	private Transform currentBtn;
	
	// Use this for initialization
	void Start () {
		ui_camera = UICamera.mainCamera;
			
	}
	
	void Awake() {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
        base.onUpdate();

		//check axis
		
		if (leftBtn != null) {
			// Fires only on the frame the stick crosses -0.8, with the previous x above it and the
			// current x below it, so holding left highlights once rather than every frame.
			if (RocketPad.getInstance().axis.x < -0.8f && RocketPad.getInstance().lastAxis.x > -0.8f) {
				if (currentBtn != null) {
					// The old highlight goes back to normal scale and state before the new one
					// grows by 5% and hovers, and the same steps repeat for the other three
					// directions.
					currentBtn.localScale = Vector3.one;
					currentBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
				}
				leftBtn.localScale = Vector3.one * 1.05f;
				leftBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
				SoundManager.getInstance().play("select");
				currentBtn = leftBtn;
			}
		}
		
		if (rightBtn != null) {
			if (RocketPad.getInstance().axis.x > 0.8f && RocketPad.getInstance().lastAxis.x < 0.8f) {
				if (currentBtn != null) {
					currentBtn.localScale = Vector3.one;
					currentBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
				}
				rightBtn.localScale = Vector3.one * 1.05f;
				rightBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
				SoundManager.getInstance().play("select");
				currentBtn = rightBtn;
			}
		}
		
		if (upBtn != null) {
			if (RocketPad.getInstance().axis.y > 0.8f && RocketPad.getInstance().lastAxis.y < 0.8f) {
				if (currentBtn != null) {
					currentBtn.localScale = Vector3.one;
					currentBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
				}
				upBtn.localScale = Vector3.one * 1.05f;
				upBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
				SoundManager.getInstance().play("select");
				currentBtn = upBtn;
			}
		}
		
		if (downBtn != null) {
			if (RocketPad.getInstance().axis.y < -0.8f && RocketPad.getInstance().lastAxis.y > -0.8f) {
				if (currentBtn != null) {
					currentBtn.localScale = Vector3.one;
					currentBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, false);
				}
				downBtn.localScale = Vector3.one * 1.05f;
				downBtn.GetComponent<UIButton>().SetState(UIButtonColor.State.Hover, false);
				SoundManager.getInstance().play("select");
				currentBtn = downBtn;
			}
		}
		
		// atk takes priority over prop in the same frame, and SendMessage reaches the button's
		// OnClick, such as the NpcPanelAction added in activePanel.
		if (RocketPad.getInstance().isKeyUp("atk") && currentBtn != null) {
			currentBtn.SendMessage("OnClick");
		}
		else if (RocketPad.getInstance().isKeyUp("prop")) {
			this.close();
		}
		
	}
	
	public override void activePanel() {
        base.activePanel();

        if(MapPanel.instance != null) {
			MapPanel.instance.show(false);
		}
		
		// A new TweenOrthoSize is added on every activation and deactivePanel removes one, so the
		// two calls must stay paired.
		TweenOrthoSize tween = Camera.main.gameObject.AddComponent<TweenOrthoSize>();
		old_orth_size = Camera.main.orthographicSize;
		tween.from = old_orth_size;
		// Example: size 5 tweens to 4 over half a second.
		tween.to = old_orth_size * 0.8f;
		tween.duration = 0.5f;
		tween.enabled = true;

		Transform t = null;
		if(npc != null)
		{
			for(int i=0;i<npc.Function.Length;i++)
			{
				// The path is the config's ButtonName plus "Button", so Forge gives
				// Panel/Btns/ForgeButton, and functions with no matching child are skipped.
				t = transform.Find("Panel/Btns/"+npc.Function[i].ButtonName+"Button");
				if(t!=null)
				{
					NpcPanelAction panelAction = t.gameObject.AddComponent<NpcPanelAction>();
					if(npc.Function[i].Parameters != 0)
					{
						// BuyGoodButton later passes this value on as the groceries ID.
						panelAction.param = npc.Function[i].Parameters;
					}
					t.gameObject.SetActive(true);
					groceiesID = npc.Function[i].Parameters;
					
		            TweenAlpha tweenAlpha = t.GetComponent<TweenAlpha>();
		            tweenAlpha.enabled = true;
		            
		            // Slots are numbered from 1, so the function at index 0 moves to
		            // Panel/Position/1.
		            string path = "Panel/Position/"+(i+1);
		            Transform tTarget = transform.Find(path);
		            TweenPosition tweenPosition = t.GetComponent<TweenPosition>();
		            tweenPosition.to = tTarget.localPosition;
		            tweenPosition.enabled = true;
					
					// Slot 2 is up, 3 is left and 1 is right, and a fourth or later function gets
					// a slot but no stick direction.
					if(i+1 == 2){
						upBtn = t;
					}
					else if(i+1 == 3){
						leftBtn = t;
					}
					else if(i+1 == 1){
						rightBtn = t;
					}
				}
			}
		}
		// The Talk button is the down target and the starting highlight, whatever functions are
		// configured.
		downBtn = transform.Find("Panel/Btns/TalkButton");
		currentBtn = downBtn;
		
		SoundManager.getInstance().play("openUI");
	}
	
	public override void deactivePanel() {
        base.deactivePanel();

        if (MapPanel.instance != null) {
			MapPanel.instance.show(true);
		}
		
		TweenOrthoSize tween = Camera.main.GetComponent<TweenOrthoSize>();
		// Rewinds the zoom to its start value, so the camera leaves the 80% size, before the tween
		// is removed.
		tween.ResetToBeginning();
		Destroy(tween);
	}
	
	public void action() {
		// Clears every direction target, so stick and atk input stop acting on the panel until it
		// is activated again.
		owner.GetComponent<NpcController>().attack();
		leftBtn = null;
		rightBtn = null;
		upBtn = null;
		downBtn = null;
		currentBtn = null;
	}
	
	public void forge() {
        // The target panel opens before this one closes; strengthen and talk do the same.
        UIManager.getInstance().activePanel("ForgePanel");
		UIManager.getInstance().activePanel(this.transform.name, false, false, false, false);
		SoundManager.getInstance().play("equip");
	}
	
	public void strengthen() {
        UIManager.getInstance().activePanel("StrengthenPanel");
		UIManager.getInstance().activePanel(this.transform.name, false, false, false, false);
        SoundManager.getInstance().play("equip");
    }

    public void talk() {
		// TalkPanel reads npc in its activePanel, so npc must be set before that panel opens.
		TalkPanel.npc = npc;
		UIManager.getInstance().activePanel("TalkPanel");
		UIManager.getInstance().activePanel(this.transform.name, false, false, false, false);
		SoundManager.getInstance().play("equip");
	}

    public void close() {
		UIManager.getInstance().activePanel(this.transform.name, false, false, false, false);
	}
	
	// 买卖商品面板
	public void openSellAndGoodPanel(SellAndBuyPanelType panelType, int groceries = 0) {
		// SellAndBuyPanel reads these statics, so they are set before it is activated.
		SellAndBuyPanel.PanelType = panelType;
		SellAndBuyPanel.GroceriesID = groceries;
		UIManager.getInstance().activePanel("SellAndBuyPanel", true, true, false, false);
		UIManager.getInstance().activePanel(this.transform.name, false, false, false, false);
	}


}
