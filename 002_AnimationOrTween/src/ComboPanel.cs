/*
 * Shows a combo counter that pops up on each hit and hides itself two seconds after the last one.
 * It also keeps the highest combo seen and an accumulated combo time. Callers set combo and then
 * call updateData. Update clears the count once combo_hide_time passes, and zero in that field
 * means no hide is pending.
 */
using UnityEngine;

public class ComboPanel : PanelBase
{

	public static ComboPanel instance;

	public int combo = 0;
	public int max_combo = 0;
	
	public float combo_duration_time = 0f;
	public float combo_last_update_time = 0;
	public float combo_hide_time = 0;

	private GameObject hundred;
	private GameObject hunLabel;

	// Use this for initialization
	void Start ()
	{
		hundred = transform.Find ("Hundred").gameObject;
		hunLabel = transform.Find ("Hundred/Label").gameObject;
	}

	void Awake ()
	{
		instance = this;
	}

	public override void activePanel ()
	{
		base.activePanel ();
		
		isModel = false;
		
		transform.Find ("Hundred").gameObject.SetActive (false);
	}
	
	public override void deactivePanel ()
	{
		base.deactivePanel ();
	}


	// Update is called once per frame
	void Update ()
	{
		if (combo_hide_time != 0) {
			if (Time.time >= combo_hide_time) {
				combo_hide_time = 0;
				combo = 0;
				hundred.SetActive (false);
			}
		}
	}

	public void updateData ()
	{
		if (combo == 0) {
			hundred.SetActive (false);
			combo_hide_time=0;
			return;
		}
		
		hundred.SetActive (true);
		
		UILabel Hun_Label = hunLabel.GetComponent<UILabel> ();
		Hun_Label.text = combo.ToString ();
		
		TweenScale[] scales = hunLabel.GetComponents<TweenScale> ();
		for (int i = 0; i < scales.Length; i++) {
			scales [i].enabled = true;
			scales [i].ResetToBeginning ();
		}
		TweenPosition[] poss = hunLabel.GetComponents<TweenPosition> ();
		for (int i = 0; i < poss.Length; i++) {
			poss [i].enabled = true;
			poss [i].ResetToBeginning ();
		}

		if (combo == 1) {
			combo_last_update_time=Time.time;
		}
		else {
			// combo_last_update_time is set only on the first hit, so each later hit adds the
			// whole time since that hit: hits at 0, 1 and 2 seconds add 1 + 2 = 3.
			combo_duration_time += Time.time - combo_last_update_time;
		}

		if (combo > max_combo) {
			max_combo = combo;
		}
		combo_hide_time = Time.time + 2f;
	}
	
}
