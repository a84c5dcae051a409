using UnityEngine;

/// <summary>
/// Container panel whose children are returned to the object pool by clean().
/// </summary>
public class HUDPanel : PanelBase
{
	public static HUDPanel instance;

	public HUDPanel() : base()
	{
	}

	// Use this for initialization
	void Start ()
	{

	}

	void Awake ()
	{
		instance = this;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	override public void activePanel ()
	{
		base.activePanel ();

		isModel = false;
	}

	override public void deactivePanel ()
	{
		base.deactivePanel ();
	}

	/// <summary>
	/// Always takes child 0 because pooling is expected to detach it, so the next child moves to
	/// index 0.
	/// </summary>
	public void clean ()
	{
		for (int i = 0; i < transform.childCount; i++) {
			ObjPool.add (transform.GetChild (0).gameObject);
		}
	}
}
