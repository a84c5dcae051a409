/*
 * Loads the AI table from /data/AiConfig.xml into the shared static config and answers lookups by
 * id and by hit points; loadFromLocal must run first.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Schemas;

public class AiConfig {
	public static Schemas.AiConfig config;
	
	public static void loadFromLocal() {
		XmlDocument xmlDoc = Config.getLocalXmlDoc( "/data/AiConfig.xml" );
		MemoryStream stream = new MemoryStream( Config.StringToUTF8ByteArray( Config.ConvertXmlToString( xmlDoc ) ) );
		XmlSerializer xmlSerializer = new XmlSerializer( typeof( Schemas.AiConfig ) );
		AiConfig.config = xmlSerializer.Deserialize( stream ) as Schemas.AiConfig;
	}

	public static AiConfigAI findAi( int id ) {
		return System.Array.Find( AiConfig.config.Ai, (obj) => {
			return obj.Id == id;
		} );
	}
	public static AiConfigAIStage findAiStageByHp( int id, int hp ) {
		var ai = AiConfig.findAi( id );
		if( null == ai ) {
			return null;
		}

		// Stages are scanned in file order and the first with Hp at or below hp wins, so stages
		// 80, 50, 0 with hp 60 yield the 50 stage.
		for( var i = 0; i < ai.Stage.Length; i++ ) {
			if( hp >= ai.Stage[i].Hp ) {
				return ai.Stage[i];
			}
		}
		return null;
	}

}
