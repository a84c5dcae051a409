/*
 * Unity component with one editable string field; its Start and Update do nothing.
 */
using UnityEngine;

public class AssetBundleHelper : MonoBehaviour
{
	public string relativeAssetBundlePathNames = string.Empty;

    void Start() {}
    void Update() {}
}
