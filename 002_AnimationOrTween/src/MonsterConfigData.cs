/*
 * Loads five monster tables from XML once: attributes, per-level base attributes, groups with
 * waves, drops and defense types. It then answers lookups by id or level against the deserialized
 * arrays. getInstance creates the single shared object on first use, and its constructor runs
 * load, so every lookup method sees filled fields. Each table takes the same path: the local XML
 * document becomes a string, then UTF-8 bytes in a MemoryStream, then an object of its schema type
 * through an XmlSerializer. Lookups return the first matching entry, or null when none matches.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class MonsterConfigData
{

    /// <summary>
    /// Stays null until the first getInstance call creates the object.
    /// </summary>
    private static MonsterConfigData instance=null;
    Schemas.MonsterConfig attrConfig;
    Schemas.MonsterGroupConfig groupConfig;
    Schemas.MonsterDropConfig dropConfig;
    Schemas.MonsterBaseAttrConfig baseAttrConfig;
    Schemas.DefTypeConfig defTypeConfig;

    private MonsterConfigData()
    {
        load();
    }

    /// <summary>
    /// Public, so calling it again rereads all five files and replaces the fields. Arrays handed
    /// out by an earlier load still point at the old data.
    /// </summary>
    public void load()
    {
        // << load monsterConfig
        XmlDocument doc = Config.getLocalXmlDoc("/data/MonsterConfig.xml");
        MemoryStream stream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.MonsterConfig));
        attrConfig = xml.Deserialize(stream) as Schemas.MonsterConfig;
        // load monsterConfig >>


        //<<load  baseAttrConfig

        XmlDocument baseAttrDoc = Config.getLocalXmlDoc("/data/MonsterBaseAttrConfig.xml");
        MemoryStream baseAttrIStream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(baseAttrDoc)));
        XmlSerializer baseattrxml = new XmlSerializer(typeof(Schemas.MonsterBaseAttrConfig));
        baseAttrConfig = baseattrxml.Deserialize(baseAttrIStream) as Schemas.MonsterBaseAttrConfig;
        // load baseAttrConfig >>


        // << load monsterGroupConfig
        XmlDocument gdoc = Config.getLocalXmlDoc("/data/MonsterGroupConfig.xml");
        MemoryStream gstream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(gdoc)));
        XmlSerializer gxml = new XmlSerializer(typeof(Schemas.MonsterGroupConfig));

        groupConfig = gxml.Deserialize(gstream) as Schemas.MonsterGroupConfig;
        // load monsterGroupConfig >>

        // << load monsterDropConfig
        XmlDocument ddoc = Config.getLocalXmlDoc("/data/MonsterDropConfig.xml");
        MemoryStream dstream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(ddoc)));
        XmlSerializer dxml = new XmlSerializer(typeof(Schemas.MonsterDropConfig));

        dropConfig = dxml.Deserialize(dstream) as Schemas.MonsterDropConfig;
        // load monsterDropConfig >>


        // << load defTypeConfig
        XmlDocument deftypedoc = Config.getLocalXmlDoc("/data/DefTypeConfig.xml");
        MemoryStream deftypestream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(deftypedoc)));
        XmlSerializer deftypexml = new XmlSerializer(typeof(Schemas.DefTypeConfig));

        defTypeConfig = deftypexml.Deserialize(deftypestream) as Schemas.DefTypeConfig;
        // load defTypeConfig >>

    }

    /// <summary>
    /// The first call pays for reading all five XML files; later calls return the same object.
    /// </summary>
    public static MonsterConfigData getInstance()
    {
        if (instance == null)
        {
            instance = new MonsterConfigData();
        }
        return instance;
    }



    public Schemas.MonsterConfigMonsters[] findAllMonsters()
    {
        return attrConfig.Monsters;
    }

    public Schemas.MonsterBaseAttrConfigMonsterBaseAttr getMonsterBaseAttrByLv(int lv)
    {
        // Array.Find returns the first entry with exactly this level, or null. There is no
        // nearest-level fallback, unlike getMonsterDropByIdAndLv.
        return System.Array.Find(baseAttrConfig.MonsterBaseAttr, baseAttr => baseAttr.Lv == lv);
    }

    public Schemas.MonsterDropConfigLvDrop getMonsterDropByLv(int lv)
    {
        return System.Array.Find(dropConfig.LvDrop, pLvDrop => pLvDrop.Lv == lv);
    }

    /// <summary>
    /// Finds the monster's drop entry, then takes a level tier whose Lv does not exceed lv. Returns
    /// null for an unknown monster id, or when lv is below every tier.
    /// </summary>
    public Schemas.MonsterDropConfigMonsterDropMonsterDropLv getMonsterDropByIdAndLv(int monster_id,int lv)
    {
        Schemas.MonsterDropConfigMonsterDrop pMonsterDrop = System.Array.Find(dropConfig.MonsterDrop, pDrop => pDrop.Id == monster_id);
        if(pMonsterDrop!= null)
        {
            // Walking backward makes the first hit the last listed tier at or below lv. When the
            // tiers are listed in ascending order, such as 1, 10 and 20 with lv 15, the scan
            // passes 20 and returns the tier for 10.
            for(int i=pMonsterDrop.MonsterDropLv.Length-1;i>=0;i--)
            {
                if(pMonsterDrop.MonsterDropLv[i].Lv <= lv)
                {
                    return pMonsterDrop.MonsterDropLv[i];
                }
            }
        }
        return null;
    }
    

    /// <summary>
    /// Common drops are bucketed by tens. Levels below 10 use bucket 1, and others use lv/10 with
    /// integer division, so lv 9 and lv 19 both map to 1, lv 25 to 2 and lv 100 to 10. A zero or
    /// negative lv also lands in bucket 1.
    /// </summary>
    public Schemas.MonsterDropConfigCommonDrop getMonsterDropConfigCommonDrop(int lv)
    {
        int drop_lv = 1;
        if(lv < 10 )
        {
            drop_lv = 1;
        }
        else
        {
            drop_lv = lv/10;
        }

        return System.Array.Find(dropConfig.CommonDrop, obj => obj.Lv == drop_lv);
    }

    public Schemas.MonsterGroupConfigMonsterGroup getMonsterGroupById(int groupID)
    {
        return System.Array.Find(groupConfig.MonsterGroup, group => group.Id == groupID);
    }

    /// <summary>
    /// Resolves the group first, so an unknown group id and a wave id missing from that group both
    /// give null.
    /// </summary>
    public Schemas.MonsterGroupConfigMonsterGroupMonsterWave getMonsterWaveByGroupIDAndWaveID(int groupID, int waveID)
    {
        Schemas.MonsterGroupConfigMonsterGroup mGroup = getMonsterGroupById(groupID);
        Schemas.MonsterGroupConfigMonsterGroupMonsterWave pWave = null;
        if (mGroup != null)
        {
            pWave = System.Array.Find(mGroup.MonsterWave, wave => wave.WaveId == waveID);
        }
        return pWave;
    }

    /// <summary>
    /// Searches the same array that findAllMonsters returns, by Id; the first match wins if ids
    /// repeat.
    /// </summary>
    public Schemas.MonsterConfigMonsters getMonsterInfoByID(int id)
    {
        return System.Array.Find(attrConfig.Monsters, monster => monster.Id == id);
    }

    public Schemas.DefTypeConfigDefType getDefTypeByID(int id)
    {
        return System.Array.Find(defTypeConfig.DefType, obj => obj.Id == id);
    }
}
