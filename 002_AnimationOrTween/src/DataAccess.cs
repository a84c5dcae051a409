/*
 * Callback delegates and status, storage and input-pad enums for loading code; declarations only,
 * no logic.
 */
using System;
using UnityEngine;
using System.Xml;

public delegate void onLoadXmlFinish(string xmlfile, XmlDocument doc);


public enum ResourceStatus
{
    RS_INIT,
    RS_LOADING,
    RS_LOADED,
    RS_FINI,
}

public enum LocalType
{
    Role = 1,
    Backpack = 2,
}

public delegate void onLoaded(string name, UnityEngine.Object res);

public delegate void onFinishCallback();

public enum PadType
{
    Virtual,
    Keyboard,
	StandardJoy,
	NibiruJoy,
	None,
}



public delegate void onResourceGroupLoadFinish();
/// <summary>
/// Reports progress as an offset out of total, along with a current string.
/// </summary>
public delegate void onResourceGroupLoadUpdate(int offset, int total, string current);
