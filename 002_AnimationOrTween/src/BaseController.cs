/*
 * Holds the state a scene character shares across its behaviours: animator, attributes, hit boxes,
 * facing and the height of the ground beneath it. init must run first. It caches the transform,
 * finds the body and skin children, sorts child BoxColliders by name into standing, float and sit
 * hit boxes, selects the standing set, and starts periodic regeneration. updateLand asks SceneCore
 * for the edge collider below and stores its height in parent-local space as baseLandY, which the
 * isUpLand, isOnLand and isLowLand checks compare against. Damage, HP and MP changes spawn
 * DamagePanel popups under HUDPanel through ResourceHelper and ObjPool, and hurt and block effects
 * are created once and then reactivated.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class BaseController : MonoBehaviour {
	public Animator animator;
	public AnimatorFSM animator_fsm;
	public BaseAttr attr;
	public int locked;
	public bool bati;
	public bool canBeFloatUped = true;
	public bool canBeAttack = true;
	
	protected bool _left;
	protected EdgeColliderInfo edgeCollider;
    public float baseLandY
    {
        get { return _baseLandY; }
        set { _baseLandY = value; }
    }
    public float _baseLandY;
	public bool left
	{
		get { return _left; }
		set { _left = value; }
	}
	public Transform cachedTransform;
	protected Transform skin_transform;
	protected BoxCollider hitCollider;
	protected BoxCollider floatHitCollider;
	protected BoxCollider sitHitCollider;
	protected BoxCollider[] hitColliders;
	protected BoxCollider lastHitCollider;
	/// <summary>
	/// One cached effect object per hurt index 0 to 3, filled lazily by showInjuredEffect; an index
	/// outside that range throws.
	/// </summary>
	protected GameObject[] hurtEffects = new GameObject[4];
	/// <summary>
	/// Single cached block effect, used through slot 0 only.
	/// </summary>
	protected GameObject[] blockEffects = new GameObject[1];
	
	
	public List<Bounds> hitBounds = new List<Bounds>();
	/// <summary>
	/// Active hurt-box set that isIntersect tests; turnBounds rebuilds it whenever the posture
	/// changes.
	/// </summary>
	public List<BoxCollider> hitBoundColliders = new List<BoxCollider>();
	
	/// <summary>
	/// Zero-sized until init copies the standing hit collider's bounds; modifyX recenters it after
	/// each clamp.
	/// </summary>
	public Bounds bounds = new Bounds(Vector3.zero, Vector3.zero);
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public virtual void init()
	{
		cachedTransform = transform;
		skin_transform = cachedTransform.Find("body/skin");
		animator = cachedTransform.Find("body").GetComponent<Animator>();
		animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
		// GetComponentsInChildren also returns colliders on this object itself. Names must match
		// exactly. All "Hit" colliders go into the list, while hitCollider keeps the last one
		// found.
		BoxCollider[] colliders = GetComponentsInChildren<BoxCollider>();
		List<BoxCollider> hitColliderList = new List<BoxCollider>();
		for(int i=0; i<colliders.Length; i++)
		{
			if(colliders[i].transform.name == "Hit")
			{
				hitColliderList.Add(colliders[i].transform.GetComponent<BoxCollider>());
				hitCollider = colliders[i].transform.GetComponent<BoxCollider>();
			}
			else if(colliders[i].transform.name == "FloatHit")
			{
				floatHitCollider = colliders[i].transform.GetComponent<BoxCollider>();
			}
			else if(colliders[i].transform.name == "SitHit")
			{
				sitHitCollider = colliders[i].transform.GetComponent<BoxCollider>();
			}
		}
		hitColliders = hitColliderList.ToArray();
		// This has to come after hitColliders is assigned, because type 0 iterates that array.
		turnBounds(0);
		if(hitCollider != null)
		{
			bounds = hitCollider.bounds;
		}
		// A random first delay of 0 to 5 seconds staggers regeneration between characters. The
		// string must match the method name, and dead cancels it by the same name.
		InvokeRepeating("recoverAttr", 5f * Random.value, 5f);
	}
	
	public bool isUpLand(Vector3 pos)
	{
		// These compare a Y in the same parent-local space that updateLand uses for baseLandY.
		return pos.y > baseLandY;
	}
	
	public bool isOnLand(Vector3 pos)
	{
		return pos.y == baseLandY;
	}
	
	public bool isLowLand(Vector3 pos)
	{
		return pos.y < baseLandY;
	}
	
	/// <summary>
	/// The probe point is raised 0.3 units before searching downward. The land point is converted
	/// into the parent's local space using the collider's Z, so a parent transform is required.
	/// When nothing is found, baseLandY becomes 0.
	/// </summary>
	public EdgeColliderInfo updateLand()
	{
		if(cachedTransform == null)
		{
			cachedTransform = transform;
		}
		Vector2 owner_land = Vector2.zero;
		Vector3 selfpos = transform.position;
		selfpos.y += 0.3f;
		edgeCollider = SceneCore.instance.checkEdgeColliderInfoBelow(selfpos, out owner_land);
		baseLandY = 0f;
		if(edgeCollider != null)
		{
			baseLandY = cachedTransform.parent.InverseTransformPoint(owner_land.x, owner_land.y, edgeCollider.transform.position.z).y;
		}
		return edgeCollider;
	}

	/// <summary>
	/// The out parameter hides the baseLandY property, so only the caller's variable is written.
	/// The edgeCollider field is still overwritten. No 0.3 offset is applied here.
	/// </summary>
	public EdgeColliderInfo checkLandToLocal(Vector3 pos, out float baseLandY)
	{
		Vector2 owner_land = Vector2.zero;
		Vector3 selfpos = pos;
		edgeCollider = SceneCore.instance.checkEdgeColliderInfoBelow(selfpos, out owner_land);
		baseLandY = 0f;
		if(edgeCollider != null)
		{
			baseLandY = cachedTransform.parent.InverseTransformPoint(owner_land.x, owner_land.y, edgeCollider.transform.position.z).y;
		}
		return edgeCollider;
	}

	/// <summary>
	/// Same search, but the land Y is returned in world space without conversion.
	/// </summary>
	public static EdgeColliderInfo checkLandToGlobal(Vector3 pos, out float baseLandY)
	{
		Vector2 owner_land = Vector2.zero;
		Vector3 selfpos = pos;
		EdgeColliderInfo ei = SceneCore.instance.checkEdgeColliderInfoBelow(selfpos, out owner_land);
		baseLandY = 0f;
		if(ei != null)
		{
			baseLandY = owner_land.y;
		}
		return ei;
	}

	/// <summary>
	/// Keeps X 0.2 inside the map edges. For example, with a width of 20, X is held within -9.8 to
	/// 9.8. The bounds are then centred half their height above the position, so their bottom sits
	/// at the character's feet.
	/// </summary>
	public virtual void modifyX()
	{
		if(cachedTransform.position.x < -SceneCore.instance.data.width/2 + 0.2f)
		{
			cachedTransform.position = new Vector3(-SceneCore.instance.data.width/2 + 0.2f, cachedTransform.position.y, cachedTransform.position.z);
		}
		else if(cachedTransform.position.x > SceneCore.instance.data.width/2 - 0.2f)
		{
			cachedTransform.position = new Vector3(SceneCore.instance.data.width/2 - 0.2f, cachedTransform.position.y, cachedTransform.position.z);
		}
		bounds.center = cachedTransform.position + new Vector3(0f, bounds.size.y/2, 0f);
	}
	
	public virtual void turn()
	{
		left = !left;
		Vector3 scaler = skin_transform.localScale;
		// Facing is mirrored through the skin's Z scale: -1 when left, 1 otherwise.
		scaler.z = left ? -1 : 1;
		skin_transform.localScale = scaler;
	}
	
	/// <summary>
	/// The popup is shown even when HP is already zero or less, but HP is then left alone, so dead
	/// runs only on the hit that crosses zero. Example: CurHp 5 and dmg 8 give -3, and dead is
	/// called once.
	/// </summary>
	public virtual void damage(BaseController attacker, int dmg, bool need_stop_skill = false)
	{
		showDamage(attacker, dmg);
		if(attr.CurHp <= 0)
		{
			return;
		}
		attr.CurHp -= dmg;
		if(attr.CurHp <= 0)
		{
			dead();
		}
	}
	
	public virtual void dead()
	{
		// Stops the regeneration ticks scheduled in init; overrides add their own death handling.
		CancelInvoke("recoverAttr");
	}
	
	public virtual bool canBeAttacked()
	{
		return canBeAttack;
	}
	
	/// <summary>
	/// The parameter hides the bounds field. The first colliding hit box is remembered in
	/// lastHitCollider, which showInjuredEffect uses to place the effect.
	/// </summary>
	public virtual bool isIntersect(Bounds bounds)
	{
		for(int i=0;i<hitBoundColliders.Count;i++)
		{
			if(hitBoundColliders[i].bounds.Intersects(bounds))
			{
				lastHitCollider = hitBoundColliders[i];
				return true;
			}
		}
		return false;
	}
	
	public void recoverAttr()
	{
		// Each tick adds the regeneration amounts as they are; this method does no capping.
		if(attr != null)
		{
			attr.CurHp += attr.RegainHp;
			attr.CurMp += attr.RegainMp;
			attr.CurBlock += attr.RegainBlock;
		}
	}
	
	/// <summary>
	/// The popup is created asynchronously, and the attacker's position is read inside the
	/// callback. If the attacker is to the right, direction is -1, otherwise 1. A dmg of 0 shows a
	/// miss.
	/// </summary>
	public void showDamage(BaseController attacker, int dmg)
	{
		if(HUDPanel.instance == null)
		{
			return;
		}
		ResourceHelper.Instantiate("panel/DamagePanel", "panel/DamagePanel", delegate(string name, UnityEngine.Object res){
			GameObject obj = ObjPool.Instantiate(res);
			obj.transform.parent = HUDPanel.instance.transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.name = "DamagePanel";
			Vector3 v3 = attacker.cachedTransform.position - cachedTransform.position;
			int direction = v3.x > 0f ? -1 : 1;
			DamagePanel dp = obj.AddComponent<DamagePanel>();
			dp.owner = cachedTransform;				
			if(dmg == 0)
			{
				dp.miss(true, direction);
			}
			else
			{
				dp.hurt(true, dmg, direction);
			}
			dp.enable();
		}, false);
	}
	
	public void showInjuredEffect(int index)
	{
		// Index 0 loads "effect/hurt_01", index 3 loads "effect/hurt_04". The bundle name equals
		// the asset name.
		string name = "effect/hurt_0" + (index + 1);
		string bundle = name;
		if(hurtEffects[index] == null)
		{
			ResourceHelper.Instantiate(name, bundle, delegate(string n, UnityEngine.Object res){
				GameObject obj = ObjPool.Instantiate(res);
				obj.transform.parent = cachedTransform;
				obj.transform.position = lastHitCollider.transform.position;
				obj.transform.localEulerAngles = new Vector3(0, 0, Random.Range(0, -30f));
				processEffectShader(obj);
				obj.AddComponent<DelayDeactive>().delay = 0.5f;
				hurtEffects[index] = obj;
			}, false);
		}
		else if(!hurtEffects[index].activeSelf)
		{
			hurtEffects[index].transform.position = lastHitCollider.transform.position;
			hurtEffects[index].AddComponent<DelayDeactive>().delay = 0.5f;
			hurtEffects[index].SetActive(true);
		}
	}
	
	/// <summary>
	/// The effect sits at the character's origin and is rotated 180 degrees about Y when left is
	/// true. The parameter hides the left property.
	/// </summary>
	public void showBlockEffect(bool left)
	{
		string name = "effect/1_block_01";
		string bundle = name;
		int index = 0;
		if(blockEffects[index] == null)
		{
			ResourceHelper.Instantiate(name, bundle, delegate(string n, UnityEngine.Object res){
				GameObject obj = ObjPool.Instantiate(res);
				obj.transform.parent = cachedTransform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localEulerAngles = Vector3.zero;
				processEffectShader(obj);
				obj.AddComponent<DelayDeactive>().delay = 0.5f;
				blockEffects[index] = obj;				
				if(left)
				{
					blockEffects[index].transform.localEulerAngles = new Vector3(0, 180f, 0);
				}
				else
				{
					blockEffects[index].transform.localEulerAngles = new Vector3(0, 0, 0);
				}
				
			}, false);
			
		}
		else if(!blockEffects[index].activeSelf)
		{
			blockEffects[index].AddComponent<DelayDeactive>().delay = 0.5f;
			if(left)
			{
				blockEffects[index].transform.localEulerAngles = new Vector3(0, 180f, 0);
			}
			else
			{
				blockEffects[index].transform.localEulerAngles = new Vector3(0, 0, 0);
			}
			blockEffects[index].SetActive(true);			
				
		}
	}
	
	public virtual bool canBeFloatUp()
	{
		// Returns true regardless of the canBeFloatUped field; subclasses can override this.
		return true;
	}
	
	public virtual void addMp(int mp)
	{
		// The MP change applies even when no HUD exists; only the popup is skipped.
		attr.CurMp += mp;
		if(HUDPanel.instance == null)
		{
			return;
		}
		ResourceHelper.Instantiate("panel/DamagePanel", "panel/DamagePanel", delegate(string name, UnityEngine.Object res){
			GameObject obj = ObjPool.Instantiate(res);
			obj.transform.parent = HUDPanel.instance.transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.name = "DamagePanel";
			DamagePanel dp = obj.AddComponent<DamagePanel>();
			dp.owner = cachedTransform;				
			dp.addMP(mp);
			dp.enable();
		}, false);
	}
	
	public virtual void addHp(int hp)
	{
		attr.CurHp += hp;
		if(HUDPanel.instance != null)
		{
			ResourceHelper.Instantiate("panel/DamagePanel", "panel/DamagePanel", delegate(string name, UnityEngine.Object res){
				GameObject obj = ObjPool.Instantiate(res);
				obj.transform.parent = HUDPanel.instance.transform;
				obj.transform.localScale = Vector3.one;
				obj.transform.name = "DamagePanel";
				DamagePanel dp = obj.AddComponent<DamagePanel>();
				dp.owner = cachedTransform;				
				dp.addHP(hp);
				dp.enable();
			}, false);
		}
	}
	
	public virtual void updateHpAndMp()
	{
		
	}

	/// <summary>
	/// Type 0 selects all standing "Hit" boxes, 1 the sit box and 2 the float box. If the requested
	/// box is missing, or the type is any other value, the set stays empty and isIntersect returns
	/// false.
	/// </summary>
	public virtual void turnBounds(int type)
	{
		hitBounds.Clear();
		hitBoundColliders.Clear();
		if(type == 2 && floatHitCollider != null)
		{
			hitBoundColliders.Add(floatHitCollider);
		}
		else if(type == 1 && sitHitCollider != null)
		{
			hitBoundColliders.Add(sitHitCollider);
		}
		else if(type == 0)
		{
			for(int i=0;i<hitColliders.Length;i++)
			{
				hitBoundColliders.Add(hitColliders[i]);
			}
		}
	}
	
	/// <summary>
	/// Compares local X positions, so both characters are expected to share a parent space. At
	/// equal X, neither branch turns.
	/// </summary>
	public void turnTo(BaseController target)
	{
		if(cachedTransform.localPosition.x < target.cachedTransform.localPosition.x && left)
		{
			turn();
		}
		else if(cachedTransform.localPosition.x > target.cachedTransform.localPosition.x && !left)
		{
			turn();
		}
	}
}
