/*
 * On Start this adds a component of the type named by typeName, falling back to the object's name,
 * and activates it when it is a PanelBase.
 */
using UnityEngine;
using System;

public class UIReflectionHandler : MonoBehaviour {
	public string typeName = string.Empty;

	void Start () {
		if (string.IsNullOrEmpty(typeName)) {
			typeName = transform.name;
		}
		Type type = Type.GetType(typeName);
		PanelBase panelBase = gameObject.AddComponent(type) as PanelBase;
		if (panelBase != null) {
			panelBase.activePanel();
		}
	}
	
	void Update () {
		
	}
}
