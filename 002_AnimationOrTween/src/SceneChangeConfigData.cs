/*
 * Loads two XML tables into one shared instance. The first is scene-change data nested as areas
 * containing scenes, which contain change points; the second is a flat scene list. Lookups walk
 * the nesting from area to scene to change point and return null at the first level with no match.
 * load reads both files before any lookup can run.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class SceneChangeConfigData
{
    private static SceneChangeConfigData instance;
    Schemas.SceneChangeConfig changeSceneConfig;
    Schemas.SceneConfig config;
    private SceneChangeConfigData()
    {
        load();
    }

    public void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/SceneChangeConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.SceneChangeConfig));
        changeSceneConfig = xml.Deserialize(istream) as Schemas.SceneChangeConfig;
        //SceneConfig
        XmlDocument sceneConfigDoc = Config.getLocalXmlDoc("/data/SceneConfig.xml");
        MemoryStream sceneConfigStream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(sceneConfigDoc)));
        XmlSerializer sceneConfigStreamXml = new XmlSerializer(typeof(Schemas.SceneConfig));
        config = sceneConfigStreamXml.Deserialize(sceneConfigStream) as Schemas.SceneConfig;
    }

    public static SceneChangeConfigData getInstance()
    {
        if( instance == null )
        {
            instance = new SceneChangeConfigData();
        }
        return instance;
    }

    /// <summary>
    /// All three ids must match in turn. For example, an existing area and scene with an unknown
    /// changeID still give null.
    /// </summary>
    public Schemas.SceneChangeConfigAreaSceneChange getChangeScenePointByIDAndCangeID(int areaID, int sceneID ,int changeID)
    {
        Schemas.SceneChangeConfigArea pArea = System.Array.Find(changeSceneConfig.Area, area => area.Id == areaID);
        Schemas.SceneChangeConfigAreaSceneChange pPoints = null;
        if(pArea != null)
        {
            Schemas.SceneChangeConfigAreaScene pScene = System.Array.Find(pArea.Scene, sas => sas.Id == sceneID);
            if(pScene != null)
            {
                pPoints = System.Array.Find(pScene.Change, sasc => sasc.Id == changeID);
            }
        }

        return pPoints;
    }

    /// <summary>
    /// Searches areas in order and stops at the first area containing the scene id, so if two areas
    /// list the same scene, the earlier area wins. When nothing matches, pScene ends null from the
    /// last search and areaID is 0. The same result comes from an empty area list.
    /// </summary>
    public Schemas.SceneChangeConfigAreaScene getChangeSceneInfoById(int id , out int areaID)
    {
        Schemas.SceneChangeConfigAreaScene pScene = null;
        int tempAreaID = 0;

        for (int i = 0; i < changeSceneConfig.Area.Length; i++)
        {
            pScene = System.Array.Find(changeSceneConfig.Area[i].Scene, pScene1 => pScene1.Id == id);
            if (pScene != null)
            {
                tempAreaID = changeSceneConfig.Area[i].Id;
                break;
            }
        }
        areaID = tempAreaID;
        return pScene;
    }


    /// <summary>
    /// Reads the separate SceneConfig table, not the area nesting used by the other lookups.
    /// </summary>
    public Schemas.SceneConfigScenes getSceneByid(int id)
    {
        return System.Array.Find(config.Scenes, pScene => pScene.Id == id);
    }

    public Schemas.SceneChangeConfigArea getAreaByID(int areaID)
    {
        return System.Array.Find(changeSceneConfig.Area, pArea => pArea.Id == areaID);
    }

    /// <summary>
    /// Returns the area's own Scene array rather than a copy; null for an unknown area.
    /// </summary>
    public Schemas.SceneChangeConfigAreaScene[] getAllScenesByArea(int areaID)
    {
        Schemas.SceneChangeConfigArea pArea = getAreaByID(areaID);
        if(pArea != null)
        {
            return pArea.Scene;
        }
        return null;
    }
}
