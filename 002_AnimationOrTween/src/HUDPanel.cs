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
	/// Goes from the last child down, so a child that pooling detaches does not shift the ones
	/// still to come.
	/// </summary>
	public void clean ()
	{
		for (int i = transform.childCount - 1; i >= 0; i--) {
			ObjPool.add (transform.GetChild (i).gameObject);
		}
	}
}
