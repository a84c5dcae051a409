using UnityEngine;

/// <summary>
/// The tens digit groups the kinds: 1x equipment, 2x magic, 3x props, 4x materials, 5x detailed
/// materials, 6x packages and currencies.
/// </summary>
public enum ItemType
{
    Weapon = 11, //武器
    Armor = 12, //防具
    Jewelry = 13, //背饰
    Magic = 21, //心法
    Props = 31, //BUFF道具
    MagicProps = 32, //心法道具
    SpecialProps = 33, //其它道具
    MaterialCommon = 41, //通用材料
    MaterialStone = 42, //镶嵌材料
    MaterialDwg = 43, //图纸
    /// <summary>
    /// This shares the value 43 with MaterialDwg, so the two names compare equal and a switch
    /// cannot hold both.
    /// </summary>
    MaterialDrugDwg = 43, //辅料图纸
    MaterialSpecialDwg = 44, //特殊办法图纸
    UpgradeStone = 45, //变异材料
    UpQualityStone = 46, //变异材料
    //详细物品类型
    WeaponMaterial = 51, //兵器装备材料
    MagicMateerial = 52, //心法装备材料
    DrupMaterial = 53,   //药品材料
    SpecialMaterial = 54, //特殊材料
    Package = 61, //礼包
    //货币类型
    STONE = 62, //灵珠
    GOLD = 63,  //热砂
    //特殊
    WEEKCARD = 64, //特殊物品，代表周卡，合服活动时布卡
}

public enum MapToolType
{
    Main,
    Before,
    After,
}

public enum MapType
{
    None,
    BigMap,
    SmallMap,
}

/// <summary>
/// 卖出或者购买面板的类型，如果为0则面板不显示
/// </summary>
public enum SellAndBuyPanelType
{
    NONE,
    SELLPANEL,//买了某种物品这边卖出
    BUYPANEL,//卖了某种物品这边买入
}

/// <summary>
/// 卖出或者购买面板的商品类型按钮种类，主要用来指定点击物品图标传过来的参数说类型
/// </summary>
public enum SellAndBuyPanelGoodBtnType
{
    /// <summary>
    /// These values run 1 to 4 in the same order as BackpackType, starting from 1 rather than 0.
    /// </summary>
    EQUIP = 1,
    MAGIC = 2,
    PROP = 3,
    METERIAL = 4,
}
/// <summary>
/// 品质的最后几期已经不使用了，此枚举做一个替换
/// </summary>
public enum QualityType
{
    /// <summary>
    /// None is 0, so a default or unset quality reads as None.
    /// </summary>
    None = 0,
    One = 1,
    Two = 2,
    Three = 3,
    Four = 4
}
/// <summary>
/// 背包的种类
/// </summary>
public enum BackpackType
{
    None = 0,
    Equip = 1,
    Magic = 2,
    Props = 3,
    Material = 4,
}
/// <summary>
/// 面板跳转时转过来的参数说
/// </summary>
public delegate void SellOrBuy();
