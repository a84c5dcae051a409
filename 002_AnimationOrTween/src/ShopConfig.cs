/*
 * Loads the shop table once into a shared instance. It finds a shop by its array position, or a
 * content item by id across all shops.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class ShopConfig
{
    private static ShopConfig instance;

    Schemas.ShopConfig config;

    public ShopConfig()
    {
        load();
    }

    public static ShopConfig getInstance()
    {
        if (instance == null)
        {
            instance = new ShopConfig();
        }
        return instance;
    }


    public void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/ShopConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.ShopConfig));
        config = xml.Deserialize(istream) as Schemas.ShopConfig;
    }

    /// <summary>
    /// idx is a zero-based position in the Shop array, not a value stored in the entries. An index
    /// outside the array throws IndexOutOfRangeException.
    /// </summary>
    public Schemas.ShopConfigShop getShopConfigByType(int idx)
    {
        return config.Shop[idx];
    }

    /// <summary>
    /// Shops are searched in array order and the first content with the id wins. An id repeated in
    /// two shops resolves to the earlier shop, and the result is null if no shop has it.
    /// </summary>
    public Schemas.ShopConfigShopContent getShopConfigById(int id)
    {

        for (int i = 0; i < config.Shop.Length; i++)
        {
            Schemas.ShopConfigShopContent content = System.Array.Find(config.Shop[i].Content, obj => obj.Id == id);
            if (content != null)
            {
                return content;
            }
        }
        return null;
    }
}
