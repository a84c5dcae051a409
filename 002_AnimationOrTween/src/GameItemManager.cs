/*
 * Inventory singleton. mItemList is the master list of item stacks, and splitItemList derives
 * every other list from it by each item's BagType and by whether its Local is Role. Mutations
 * change mItemList or an item's Local and EquipedIndex, then call splitItemList, which rebuilds
 * the derived lists and saves the game, so each such change reaches disk. Edits made directly to a
 * derived list are lost at the next rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameItemManager
{
	public static GameItemManager instance;

	/// <summary>
	/// This is the only list the rebuild reads.
	/// </summary>
	public List<ItemInfo> mItemList = new List<ItemInfo>();

	/// <summary>
	/// Holds every item, equipped or not, in mItemList order.
	/// </summary>
	public List<ItemInfo> mBagList = new List<ItemInfo>();

	public List<ItemInfo> mRoleList = new List<ItemInfo>();

	public List<ItemInfo> mRoleEquipList = new List<ItemInfo>();

	public List<ItemInfo> mRoleMagicList = new List<ItemInfo>();

	public List<ItemInfo> mRolePropsList = new List<ItemInfo>();

	/// <summary>
	/// The per-type lists include equipped items too; the mRole lists hold only items on the role.
	/// </summary>
	public List<ItemInfo> mEquipList = new List<ItemInfo>();

	public List<ItemInfo> mPropsList = new List<ItemInfo>();

	public List<ItemInfo> mMagicList = new List<ItemInfo>();

	public List<ItemInfo> mMaterialList = new List<ItemInfo>();

	public static string[] typeName = new string[]
	{
		"Hp",
		"Mp",
		"Blk",
		"Atk",
		"CritDmg",
		"MagDef",
		"Crit",
		"RegainHp",
		"RegainMp",
		"MagAtk",
		"Def",
		"RegainBlock"
	};

	public static GameItemManager getInstance()
	{
		if (GameItemManager.instance == null)
		{
			GameItemManager.instance = new GameItemManager();
		}
		return GameItemManager.instance;
	}

	/// <summary>
	/// Replaces the singleton with loaded data. The save holds every item in mItemList and again in
	/// the per-type lists, as separate copies, so one item per uid is kept and the per-type lists are
	/// rebuilt from mItemList; new items get uids above the loaded ones.
	/// </summary>
	public static void Init(GameItemManager loaded)
	{
		GameItemManager.instance = loaded;
		GameItemManager.bugRemoveSameItems(GameItemManager.instance.mItemList);
		foreach (ItemInfo item in GameItemManager.instance.mItemList)
		{
			CreateID.getInstance().m_nUid = Math.Max(CreateID.getInstance().m_nUid, item.uid);
		}
		GameItemManager.instance.splitItemList();
	}

	/// <summary>
	/// Keeps the first item for each uid; stacks of the same goods have their own uids.
	/// </summary>
	protected static void bugRemoveSameItems(List<ItemInfo> items)
	{
		List<ItemInfo> list = new List<ItemInfo>();
		for (int i = 0; i < items.Count; i++)
		{
			if (list.Find((ItemInfo obj) => obj.uid == items[i].uid) == null)
			{
				list.Add(items[i]);
			}
		}
		items.Clear();
		items.AddRange(list);
	}

	public void test()
	{
	}

	public List<ItemInfo> ItemList
	{
		get
		{
			return this.mItemList;
		}
	}

	public List<ItemInfo> BackpackList
	{
		get
		{
			return this.mBagList;
		}
	}

	public List<ItemInfo> RoleList
	{
		get
		{
			return this.mRoleList;
		}
	}

	public List<ItemInfo> EquipList
	{
		get
		{
			return this.mEquipList;
		}
	}

	public List<ItemInfo> PropsList
	{
		get
		{
			return this.mPropsList;
		}
	}

	public List<ItemInfo> MagicList
	{
		get
		{
			return this.mMagicList;
		}
	}

	public List<ItemInfo> MaterialList
	{
		get
		{
			return this.mMaterialList;
		}
	}

	public List<ItemInfo> RoleEquipList
	{
		get
		{
			return this.mRoleEquipList;
		}
	}

	public List<ItemInfo> RoleMagicList
	{
		get
		{
			return this.mRoleMagicList;
		}
	}

	/// <summary>
	/// Other backpack types give null.
	/// </summary>
	public List<ItemInfo> getBagList(BackpackType type)
	{
		List<ItemInfo> result = null;
		switch (type)
		{
		case BackpackType.Equip:
			result = this.EquipList;
			break;
		case BackpackType.Magic:
			result = this.MagicList;
			break;
		case BackpackType.Material:
			result = this.MaterialList;
			break;
		case BackpackType.Props:
			result = this.PropsList;
			break;
		}
		return result;
	}

	/// <summary>
	/// Props have no entry here and give null.
	/// </summary>
	public List<ItemInfo> getEquipedList(BackpackType type)
	{
		switch (type)
		{
		case BackpackType.Equip:
			return this.mRoleEquipList;
		case BackpackType.Magic:
			return this.mRoleMagicList;
		default:
			return null;
		}
	}

	/// <summary>
	/// Returns the first equipped item of this ItemType, or null; equipping keeps one item per
	/// type.
	/// </summary>
	public ItemInfo getEquipedEquipByItemType(ItemType type)
	{
		for (int i = 0; i < this.mRoleEquipList.Count; i++)
		{
			if (this.mRoleEquipList[i].Type == type)
			{
				return this.mRoleEquipList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Finds the item in a magic slot by EquipedIndex, or returns null for an empty slot.
	/// </summary>
	public ItemInfo getEquipedMagicByIndex(int index)
	{
		for (int i = 0; i < this.mRoleMagicList.Count; i++)
		{
			if (this.mRoleMagicList[i].EquipedIndex == index)
			{
				return this.mRoleMagicList[i];
			}
		}
		return null;
	}

	public ItemInfo getEquipedPropsByIndex(int index)
	{
		for (int i = 0; i < this.mRolePropsList.Count; i++)
		{
			if (this.mRolePropsList[i].EquipedIndex == index)
			{
				return this.mRolePropsList[i];
			}
		}
		return null;
	}

	public List<ItemInfo> getItemListByType(BackpackType type)
	{
		switch (type)
		{
		case BackpackType.Equip:
			return this.EquipList;
		case BackpackType.Magic:
			return this.MagicList;
		case BackpackType.Props:
			return this.PropsList;
		case BackpackType.Material:
			return this.MaterialList;
		default:
			return null;
		}
	}

	/// <summary>
	/// Returns only items in the backpack, not on the role, in a new list.
	/// </summary>
	public List<ItemInfo> getItemListByType(ItemType type)
	{
		List<ItemInfo> list = new List<ItemInfo>();
		foreach (ItemInfo current in this.mItemList)
		{
			if (current.Local == LocalType.Backpack && current.Type == type)
			{
				list.Add(current);
			}
		}
		return list;
	}

	/// <summary>
	/// An item is added once per matching entry, so types {A, A} lists each A item twice.
	/// </summary>
	public List<ItemInfo> getItemListByType(ItemType[] types)
	{
		List<ItemInfo> list = new List<ItemInfo>();
		foreach (ItemInfo current in this.mItemList)
		{
			if (current.Local == LocalType.Backpack)
			{
				foreach (ItemType itemType in types)
				{
					if (current.Type == itemType)
					{
						list.Add(current);
					}
				}
			}
		}
		return list;
	}

	/// <summary>
	/// The new item is not added to any list.
	/// </summary>
	public ItemInfo createNewItem(int item_id, int number = 1)
	{
		return new ItemInfo(item_id, number);
	}

	public void addItemInBag(int item_id, int cnt = 1)
	{
		// Task progress is reported for the full count before any stacking.
		GameTaskManager.getInstance().taskGetGoods(item_id, cnt);
		// Each unit tops up the first stack that has room; once none has room, the rest goes into
		// one new stack. With MaxNumber 99, a stack at 97 and cnt 5, two units fill it to 99 and a
		// new stack of 3 is made.
		while (cnt > 0)
		{
			if (!this.isAddSameItem(item_id))
			{
				ItemInfo itemInfo = new ItemInfo(item_id, cnt);
				if (itemInfo != null)
				{
					itemInfo.Local = LocalType.Backpack;
					this.mItemList.Add(itemInfo);
				}
				cnt = 0;
			}
			else
			{
				cnt--;
			}
		}
		this.splitItemList();
	}

	public void deleteItem(int item_id, int num)
	{
		ItemInfo item;
		// Removes one unit per pass; when a stack empties it is removed and the next stack with
		// this id is used. The loop stops when num reaches 0 or no stack is left.
		for (item = this.getItem(item_id); num != 0 && item != null; num--)
		{
			if (!this.useProps(item))
			{
				item = this.getItem(item_id);
			}
		}
	}

	public void deleteItemByUid(int uid, int num)
	{
		ItemInfo item;
		// Only the stack with this uid is used; once it empties, the lookup gives null and the
		// loop ends.
		for (item = this.getItemByUid(uid); num != 0 && item != null; num--)
		{
			if (!this.useProps(item))
			{
				item = this.getItemByUid(uid);
			}
		}
	}

	/// <summary>
	/// Returns the first stack with this id, equipped or not.
	/// </summary>
	public ItemInfo getItem(int item_id)
	{
		for (int i = 0; i < this.mItemList.Count; i++)
		{
			if (item_id == this.mItemList[i].Id)
			{
				return this.mItemList[i];
			}
		}
		return null;
	}

	public ItemInfo getItemByUid(long uid)
	{
		for (int i = 0; i < this.mItemList.Count; i++)
		{
			if (uid == this.mItemList[i].uid)
			{
				return this.mItemList[i];
			}
		}
		return null;
	}

	/// <summary>
	/// This is not a pure check: it adds one unit to the first non-full stack of the id and returns
	/// true. A false result leaves every stack unchanged.
	/// </summary>
	public bool isAddSameItem(int item_id)
	{
		for (int i = 0; i < this.mItemList.Count; i++)
		{
			if (item_id == this.mItemList[i].Id && this.mItemList[i].Number < this.mItemList[i].MaxNumber)
			{
				this.mItemList[i].Number++;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Duplicates are checked against mBagList by Uid; the item goes into mItemList, from which
	/// splitItemList rebuilds the other lists.
	/// </summary>
	public bool addItemInBag(ItemInfo item)
	{
		foreach (ItemInfo current in this.mBagList)
		{
			if (item.Uid == current.Uid)
			{
				return false;
			}
		}
		// The item keeps its own Local, which decides whether it also lands in the role lists.
		this.mItemList.Add(item);
		this.splitItemList();
		return true;
	}

	public bool unLoadEquip(ItemInfo item)
	{
		if (item == null)
		{
			return false;
		}
		// Only an item on the role can be unloaded; otherwise nothing changes.
		if (item.Local != LocalType.Role)
		{
			return false;
		}
		item.Local = LocalType.Backpack;
		this.splitItemList();
		GamePlayerManager.getInstance().CurPlayer.updateHeroAttr();
		return true;
	}

	public bool useEquip(ItemInfo item)
	{
		// Items above the player's level are refused and nothing changes.
		if (item.Lv > GamePlayerManager.getInstance().CurPlayer.Lv)
		{
			return false;
		}
		ItemInfo oldEquip = this.getEquipedEquipByItemType(item.Type);
		if (oldEquip != null)
		{
			// The old item of the same type goes back first, so equipping the item that is already
			// worn leaves it on the role.
			oldEquip.Local = LocalType.Backpack;
		}
		// The item is fetched again by uid, so the instance held in mItemList is the one that
		// changes; the uid must be present there.
		item = this.getItemByUid(item.uid);
		item.Local = LocalType.Role;
		this.splitItemList();
		GamePlayerManager.getInstance().CurPlayer.updateHeroAttr();
		return true;
	}

	public bool useMagic(ItemInfo item, int index)
	{
		if (item.Lv > GamePlayerManager.getInstance().CurPlayer.Lv)
		{
			return false;
		}
		// Any item already in this slot returns to the backpack. The passed instance itself is
		// marked, so it must be the one held in mItemList.
		ItemInfo oldMagic = this.getEquipedMagicByIndex(index);
		if (oldMagic != null)
		{
			oldMagic.Local = LocalType.Backpack;
		}
		item.Local = LocalType.Role;
		item.EquipedIndex = index;
		this.splitItemList();
		return true;
	}

	public bool useProps(ItemInfo item, int index)
	{
		if (item.Lv > GamePlayerManager.getInstance().CurPlayer.Lv)
		{
			return false;
		}
		// Same slot swap as useMagic, applied to props.
		ItemInfo oldProps = this.getEquipedPropsByIndex(index);
		if (oldProps != null)
		{
			oldProps.Local = LocalType.Backpack;
		}
		item.Local = LocalType.Role;
		item.EquipedIndex = index;
		this.splitItemList();
		return true;
	}

	public bool useProps(ItemInfo item)
	{
		// Consumes one unit. It returns false only when the stack reached zero and was removed and
		// saved; a true result neither rebuilds nor saves.
		item.Number--;
		if (item.Number == 0)
		{
			this.mItemList.Remove(item);
			this.splitItemList();
			return false;
		}
		return true;
	}

	public int getSameItemNum(int item_id)
	{
		// Sums the counts of all stacks with this id, including equipped ones.
		int num = 0;
		for (int i = 0; i < this.mItemList.Count; i++)
		{
			if (this.mItemList[i].Id == item_id)
			{
				num += this.mItemList[i].Number;
			}
		}
		return num;
	}

	public void splitItemList()
	{
		// All nine derived lists are cleared and refilled, so each keeps the order of mItemList.
		this.mBagList.Clear();
		this.mRoleList.Clear();
		this.mPropsList.Clear();
		this.mEquipList.Clear();
		this.mMagicList.Clear();
		this.mMaterialList.Clear();
		this.mRoleEquipList.Clear();
		this.mRoleMagicList.Clear();
		this.mRolePropsList.Clear();
		foreach (ItemInfo current in this.mItemList)
		{
			this.mBagList.Add(current);
			switch (current.BagType)
			{
			case BackpackType.Equip:
				this.mEquipList.Add(current);
				break;
			case BackpackType.Magic:
				this.mMagicList.Add(current);
				break;
			case BackpackType.Material:
				this.mMaterialList.Add(current);
				break;
			case BackpackType.Props:
				this.mPropsList.Add(current);
				break;
			// An unknown BagType is logged, but the item stays in mBagList.
			default:
				Debug.LogError("backpack Item list have error ItemType" + current.Type);
				break;
			}
			// Role items also go into the role lists; Material has no role list and is logged.
			if (current.local == LocalType.Role)
			{
				this.mRoleList.Add(current);
				switch (current.BagType)
				{
				case BackpackType.Equip:
					this.mRoleEquipList.Add(current);
					break;
				case BackpackType.Magic:
					this.mRoleMagicList.Add(current);
					break;
				case BackpackType.Props:
					this.mRolePropsList.Add(current);
					break;
				default:
					Debug.LogError("backpack Item list have error ItemType" + current.Type);
					break;
				}
			}
		}
		// Every rebuild writes the save file, which needs a current player.
		GameDataManager.getInstance().Save();
	}
}
