/*
 * Routes a click on its object to UpQualityPanel by matching parts of the object's name: upgrade,
 * switch to the equipment or magic list, or close.
 */
using UnityEngine;

public class UpQualityPanelAction : MonoBehaviour
{
	public UpQualityPanelAction()
	{
	
	}
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	void OnClick()
	{
		Debug.Log("UpQualityPanelAction OnClick");

		string name = transform.name;
		
		// Branches are tested in order, so the first matching name part decides.
		if(name.Contains("UpQualityBtn"))
		{
			UpQualityPanel.instance.clickUpQualityBtn();
		}
		else if(name.Contains("EquipToggle"))
		{
			UpQualityPanel.instance.refreshPanel(BackpackType.Equip);
		}
		else if(name.Contains("MagicToggle"))
		{
			UpQualityPanel.instance.refreshPanel(BackpackType.Magic);
		}
		else if(name.Contains("CloseButton"))
		{
			UpQualityPanel.closePanel();
		}
	}
}
