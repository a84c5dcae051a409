/*
 * A dropped item on the ground. It shows a floating title and, once that is loaded, polls every
 * 0.03 s until the hero comes close enough to pick it up. The pickup builds a pooled effect under
 * the hero, hands the item id to DropItemPickEffect, and returns this object and its banner to
 * ObjPool.
 */
using UnityEngine;
using System.Collections;



public class DropItem : MonoBehaviour {

	public int id;
	public GameObject title_banner;

	// Use this for initialization
	void Start () {
		Schemas.GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(id);
		//如果正在暂停等状态，则不创建头顶飘条
		if(HUDPanel.instance != null)
        PanelBase.addChildGameObject(HUDPanel.instance.transform, "panel/TitleBanner","TitleBanner", (string name, Object res)=>{
			title_banner = res as GameObject;
			TitleBannerPanel titleBanner = title_banner.AddComponent<TitleBannerPanel>();
			titleBanner.owner = transform;
			titleBanner.title =goods.Name;
			titleBanner.enable();

			InvokeRepeating("action",0f,0.03f);
		});
	}
	
	// Update is called once per frame
	void Update () {
		if (ChangeSceneAction.instance != null) {
			// While a scene change action exists, the object is sent back to the pool on every
			// frame.
			ObjPool.add(gameObject);
		}
	}

	void OnDisable(){
		// Removes only this component, so a pooled object comes back without it.
		GameObject.Destroy (this);
	}

	void action(){
		// With 512 or more bag entries, only goods with a Stack above 1 can still be picked up.
		if(GameItemManager.getInstance().mBagList.Count >= 512)
		{
			Schemas.GoodsConfigGoods goods = EquipConfigData.getInstance().getGoodsById(id);
			if(goods.Stack <= 1)
				return;
		}
		if (Vector3.Distance (transform.position, Game.heroController.transform.position) <= 0.2f) {

			ResourceHelper.Instantiate("drop/rotate_action","drop/rotate_action",delegate(string name, Object res) {
				ResourceHelper.Instantiate("drop/drop_02","drop/drop_02",delegate(string uname, Object ures) {
					GameObject go = ObjPool.Instantiate(res);
					go.transform.parent = Game.hero.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = Vector3.one;
					go.transform.localEulerAngles = Vector3.zero;
					GameObject ug =  ObjPool.Instantiate(ures);
					// The drop model is named "obj" under "node", which DropItemPickEffect later
					// finds as "node/obj".
					ug.transform.parent = go.transform.Find("node");
					ug.transform.name = "obj";
					ug.transform.localPosition = Vector3.zero;
					ug.transform.localScale = Vector3.one;
					ug.transform.localEulerAngles = Vector3.zero;


					go.AddComponent<DropItemPickEffect>().id = id;
					ObjPool.add(title_banner);
					ObjPool.add(gameObject);
					GameObject.Destroy(this);
				},false,true,true);

			},false,true,true);

			// Polling stops as soon as the loads are requested, before their callbacks run, so a
			// pickup cannot start twice.
			CancelInvoke ();
		}
	}
}
