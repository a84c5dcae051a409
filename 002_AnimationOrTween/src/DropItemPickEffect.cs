/*
 * Finishes a pickup 1.5 s after it starts: it plays a sound, adds one of the item to the bag,
 * shows a tip with the goods name, and returns the "node/obj" model to the pool.
 */
using UnityEngine;

public class DropItemPickEffect : MonoBehaviour {

	public int id;
	// Use this for initialization
	void Start () {
		Invoke ("finish", 1.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	void finish(){
		
		SoundManager.getInstance ().play ("drop",false,false,false,1,false);
		GameItemManager.getInstance().addItemInBag(id,1);
		Schemas.GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(id);
		UIManager.getInstance().showTips(string.Format(StringDefine.GET_ITEM_TIPS,goods.Name),Color.yellow);
		Transform t = transform.Find ("node/obj");
		ObjPool.add (t.gameObject);
		GameObject.Destroy (this);
	}
}
