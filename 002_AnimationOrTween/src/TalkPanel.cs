/*
 * Shows NPC dialogue for the static npc, which must be set before opening. If the task manager
 * returns a task for talking to this NPC, the panel steps through that task's story talks, one per
 * Next press, and closes after the last. Otherwise it shows the NPC's plain talk line, and Next
 * closes it.
 */
using UnityEngine;
using Schemas;


public class TalkPanel : JoyPanelBase
{
	public static NpcConfigNpc npc;
	public static TalkPanel instance;
	
	protected TaskInfo task;
	protected int task_talk_option;

	// Use this for initialization
	void Start () {
	}
	
	void Awake() {
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (RocketPad.getInstance().isKeyUp("prop")) {
			this.close();
		}
		
		base.onUpdate ();
	}
	
	public override void activePanel() {
        base.activePanel();
		
		task_talk_option = 0;
		
		// The NPC name goes in first and is replaced by the first story line's speaker when a task
		// applies.
		this.setChildLabelText("Panel/NpcNameLabel", npc.Name);
		task = GameTaskManager.getInstance().talkTo(npc.Id);
		if (task == null) {
			this.setChildLabelText("Panel/ContentLabel", npc.Talk);
		}
		else {
			TaskConfigStory story = TaskConfigData.getInstance().findStory(task.id);
			this.setChildLabelText("Panel/NpcNameLabel", story.Talks[0].Name);
			this.setChildLabelText("Panel/ContentLabel", story.Talks[0].Content);
		}
		
		resizeOptions(1);
		
		// Next is the only selectable option.
		all_options[0].Add(this.transform.Find("Control/NextButton"));
		
	}
	
	public override void deactivePanel() {
        base.deactivePanel();
	}
	
	public void next() {
		
		if (task == null) {
			UIManager.getInstance().activePanel(this.transform.name, false, false, false, false);
		}
		else {
			// Example: with three talks, index 0 shows on open, 1 and 2 show on the next presses,
			// and the third press reaches 3 and closes the panel.
			task_talk_option ++;
			TaskConfigStory story = TaskConfigData.getInstance().findStory(task.id);
			if (task_talk_option < story.Talks.Length) {
				this.setChildLabelText("Panel/NpcNameLabel", story.Talks[task_talk_option].Name);
				this.setChildLabelText("Panel/ContentLabel", story.Talks[task_talk_option].Content);
			}
			else {
				this.closePanel();
			}
			
			SoundManager.getInstance().play("equip");
		}
	}

    public void close() {
		UIManager.getInstance().activePanel(this.transform.name, false, false, false, false);
	}
}
