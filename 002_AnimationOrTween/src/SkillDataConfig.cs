/*
 * Loads the skill data table once into a shared instance and looks up entries nested under a skill
 * config id. Each config's skill group holds level entries and quality entries, and each quality
 * entry holds kid skills. Every nested lookup first finds the config by Id with findSkill and
 * returns null when that fails.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class SkillDataConfig
{
    private static SkillDataConfig instance = null;
    Schemas.SkillConfig config;
    private SkillDataConfig()
    {
        load();
    }
    public void load()
    {
        XmlDocument doc = Config.getLocalXmlDoc("/data/SkillConfig.xml");
        MemoryStream istream = new MemoryStream(Config.StringToUTF8ByteArray(Config.ConvertXmlToString(doc)));
        XmlSerializer xml = new XmlSerializer(typeof(Schemas.SkillConfig));
        config = xml.Deserialize(istream) as Schemas.SkillConfig;
    }
    public static SkillDataConfig getInstance()
    {
        if (instance == null)
        {
            instance = new SkillDataConfig();
        }

        return instance;
    }

    /// <summary>
    /// Returns the deserialized array itself, shared with every caller.
    /// </summary>
    public Schemas.SkillConfigSkills[] getSkills()
    {
        return config.Skills;
    }

    public Schemas.SkillConfigSkills findSkill(int id)
    {
        return System.Array.Find(config.Skills, obj => obj.Id == id);
    }
    /// <summary>
    /// Finds the config, then the first level entry in its skill group whose Lv equals lv. Returns
    /// null if either lookup misses.
    /// </summary>
    public Schemas.SkillConfigSkillsSkillGroupSkillLv findSkillBySkillConfigIDAndSkillID(int skillConfigId, int skillID, int lv)
    {
        Schemas.SkillConfigSkills pSkills = findSkill(skillConfigId);
        if (pSkills != null)
        {
            return System.Array.Find(pSkills.SkillGroup.SkillLv, obj =>  obj.Lv == lv);
        }
        return null;
    }
    /// <summary>
    /// Works in two steps under the config: first the quality entry whose Quality equals quality,
    /// then the kid skill in it whose Spirit equals skillID. A missing config, quality or kid skill
    /// each gives null.
    /// </summary>
    public Schemas.SkillConfigSkillsSkillGroupQualityKidSkill findSkillBySkillConfigIDAndSkillIDAndQuality(int skillConfigId, int skillID, int quality)
    {
        Schemas.SkillConfigSkillsSkillGroupQualityKidSkill pSkill = null;
        Schemas.SkillConfigSkills pSkills = findSkill(skillConfigId);
        if(pSkills != null )
        {
            Schemas.SkillConfigSkillsSkillGroupQuality pQuality = System.Array.Find(pSkills.SkillGroup.Quality, obj => obj.Quality == quality );
            if( pQuality != null )
            {
                pSkill = System.Array.Find(pQuality.KidSkill, obj => obj.Spirit == skillID );
            }
        }
        return pSkill;
    }

    /// <summary>
    /// Runs the same level search as findSkillBySkillConfigIDAndSkillID, taking only the config id
    /// and the level.
    /// </summary>
    public Schemas.SkillConfigSkillsSkillGroupSkillLv findSkillConfigSkillsSkillGroupSkillLv(int skillConfigId, int lv)
    {
        Schemas.SkillConfigSkillsSkillGroupSkillLv pSkill = null;
        Schemas.SkillConfigSkills pSkills = findSkill(skillConfigId);
        if (pSkills != null)
        {
            pSkill = System.Array.Find(pSkills.SkillGroup.SkillLv, obj => obj.Lv == lv);
        }

        return pSkill;
    }
    /// <summary>
    /// Returns the first quality entry in the config's skill group with the given quality, or null.
    /// Its KidSkill array is what findSkillBySkillConfigIDAndSkillIDAndQuality searches.
    /// </summary>
    public Schemas.SkillConfigSkillsSkillGroupQuality findSkillConfigSkillsSkillGroupSkillQuality(int skillConfigId, int quality)
    {
        Schemas.SkillConfigSkillsSkillGroupQuality pSkill = null;
        Schemas.SkillConfigSkills pSkills = findSkill(skillConfigId);
        if (pSkills != null)
        {
            pSkill = System.Array.Find(pSkills.SkillGroup.Quality, obj => obj.Quality == quality);
        }

        return pSkill;
    }
}
