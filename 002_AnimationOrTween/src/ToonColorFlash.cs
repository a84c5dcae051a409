/*
 * Makes a model flash by pulsing the _Color of every SkinnedMeshRenderer beneath it between its
 * starting color and white, then removes itself at end_ticket. Start records the first renderer's
 * color as the base, and OnDestroy writes that base back to all of them. States move end_ticket
 * forward on each hit, so repeated hits keep the flash going.
 */
using UnityEngine;

public class ToonColorFlash : MonoBehaviour
{
	public SkinnedMeshRenderer[] renderers;
	protected Color oldClr = Color.white;
	/// <summary>
	/// One direction flag serves all renderers. It starts false, so the first frame clamps to the
	/// base and turns to rising.
	/// </summary>
	protected bool bAdd = false;

	public float end_ticket = 0;

	public float speed = 3f;

	public ToonColorFlash()
	{

	}

	// Use this for initialization
	void Start()
	{
		renderers = GetComponentsInChildren<SkinnedMeshRenderer>();
		
		Material mtl = renderers[0].material;

		oldClr = mtl.GetColor("_Color");
	}

	void OnDestroy()
	{
		for(int i = 0; i < renderers.Length; i++)
		{
			renderers[i].material.SetColor("_Color", oldClr);
		}
	}

	// Update is called once per frame
	void Update()
	{
		for(int i = 0; i < renderers.Length; i++)
		{
			Material mtl = renderers[i].material;
			
			Color clr = mtl.GetColor("_Color");
			
			if(bAdd)
			{
				// Each channel moves speed per second: 3 at 0.02 seconds per frame is 0.06, so
				// from 0.4 it reaches 1 in 10 frames.
				clr.r += speed * Time.deltaTime;
				clr.g += speed * Time.deltaTime;
				clr.b += speed * Time.deltaTime;
				
				if(clr.r > 1)
				{
					clr.r = 1;
				}
				
				if(clr.g > 1)
				{
					clr.g = 1;
				}
				
				if(clr.b > 1)
				{
					clr.b = 1;
				}
				
				// Direction flips as soon as any one channel reaches its end.
				if(clr.r >= 1 || clr.g >= 1 || clr.b >= 1)
				{
					bAdd = false;
				}
			}
			else
			{
				clr.r -= speed * Time.deltaTime;
				clr.g -= speed * Time.deltaTime;
				clr.b -= speed * Time.deltaTime;
				
				if(clr.r < oldClr.r)
				{
					clr.r = oldClr.r;
				}
				
				if(clr.g < oldClr.g)
				{
					clr.g = oldClr.g;
				}
				
				if(clr.b < oldClr.b)
				{
					clr.b = oldClr.b;
				}
				
				if(clr.r <= oldClr.r || clr.g <= oldClr.g || clr.b <= oldClr.b)
				{
					bAdd = true;
				}
			}
			
			mtl.SetColor("_Color", clr);
		}

		if (Time.time >= end_ticket)
		{
			Destroy(this);
		}
	}
}
