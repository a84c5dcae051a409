/*
 * Unity component holding public width and height, with empty Start and Awake.
 */
using UnityEngine;

public class Scene : MonoBehaviour {

	// Initialization
	void Start () {
	
	}
	
	public float width;
	public float height; 
	void Awake()
	{
	}
}
