using UnityEngine;

/// <summary>
/// Attached to each sign-in row; day is 1-based and set when the row is built.
/// </summary>
public class SignInItemAction : MonoBehaviour
{
	public int day = 0;
	public SignInItemAction()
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
		SignInPanel.instance.clickSignItem(transform, day);
	}
}
