/*
 * Keeps player progress and quest position in one XML save file under Unity's persistent data
 * path. save copies the static values of playersettings and QuestGenerator into the fields and
 * serializes this object, while load deserializes the file and writes each field back into those
 * statics. Building the single instance creates the save folder and, when no file exists yet,
 * writes one at once from the current static values.
 */
using UnityEngine;
using System;

using System.IO;

#region Serialization
using System.Xml;
using System.Xml.Serialization;
#endregion

//For more information see: http://docs.unity3d.com/ScriptReference/Serializable.html
[Serializable()]

//This tells the "XmlSerializer" What our root node is, if we don't
//Supply it, then it will default to our class name.
[XmlRoot ("GameData")]
public class GameData
{
	/// <summary>
	/// Each XmlElement name is the tag written to and read from the file, so renaming one stops
	/// older save files from filling that field.
	/// </summary>
	[XmlElement("level")]
	public int level;
    [XmlElement("xp")]
    public int xp;
    [XmlElement("skillslevel")]
    public int skillslevel;
    [XmlElement("potionlevel")]
    public int potionlevel;
    [XmlElement("swordlevel")]
    public int swordlevel;
    [XmlElement("gold")]
    public int gold;
    [XmlElement("spawnscene")]
    public int spawnscene;
    [XmlElement("missiontype")]
    public int missiontype;
    [XmlElement("spawnplace")]
    public int spawnplace;
    [XmlElement("oldlevel")]
    public int oldlevel;
    
	// Create a singleton class
    public static readonly string SAVE_PATH =
        Application.persistentDataPath + "/EndlessWorldSaveData";
    public static readonly string SAVE_FILE =
        SAVE_PATH + "/save.xml";
	/// <summary>
	/// Static fields initialize in textual order, so this must stay below SAVE_PATH and SAVE_FILE;
	/// declared earlier, the constructor would see both paths as null.
	/// </summary>
	private static GameData instance = new GameData();
	
	//very important for serialization, by default the XmlSerializer requires an empty constructor:
	private GameData ()
	{
        level=1;
        xp=1;
        skillslevel=1;
        potionlevel=1;
        swordlevel=1;
        gold=1;
        this.spawnscene=1;
        this.missiontype=1;
        this.spawnplace=1;
        oldlevel=1;
		if (!Directory.Exists (SAVE_PATH))
			Directory.CreateDirectory (SAVE_PATH);
		if (!File.Exists (SAVE_FILE))
        {
            Debug.Log("GameData()");
			this.save ();
        }
	}
	//Not necessary
	public static GameData getInstance ()
	{
		return instance;
	}


	public virtual void save ()
	{
        Debug.Log("GameData.save()");
        this.level = playersettings.level;
        // xp is narrowed to int here, so any fractional part is lost in the file.
        this.xp = (int)playersettings.xp;
        this.skillslevel = playersettings.skillslevel;
        this.potionlevel = playersettings.potionlevel;
        this.swordlevel = playersettings.swordlevel;
        this.gold = playersettings.gold;
        this.spawnscene = QuestGenerator.spawnscene;
        this.missiontype = QuestGenerator.missiontype;
        this.spawnplace = QuestGenerator.spawnplace;
        this.oldlevel = QuestGenerator.oldlevel;
		XmlSerializer serializer = new XmlSerializer (typeof(GameData));

		// FileMode.Create replaces any earlier save rather than appending to it.
		Stream stream = new FileStream (SAVE_FILE, FileMode.Create); 
		serializer.Serialize (stream, this);
		stream.Close ();
	}

	public static GameData load ()
	{
        Debug.Log("GameData.load()");
		XmlSerializer serializer = new XmlSerializer (typeof(GameData));
		
		// FileMode.Open throws if the file is absent; the constructor writes one on first run when
		// none exists.
		Stream stream = new FileStream (SAVE_FILE, FileMode.Open);
		GameData result = serializer.Deserialize (XmlReader.Create (stream, SafeReaderSettings ())) as GameData;
		
		stream.Close ();
        playersettings.level = result.level;
        playersettings.xp = result.xp;
        playersettings.skillslevel = result.skillslevel;
        playersettings.potionlevel = result.potionlevel;
        playersettings.swordlevel = result.swordlevel;
        playersettings.gold = result.gold;
        QuestGenerator.spawnscene = result.spawnscene;
        QuestGenerator.missiontype = result.missiontype;
        QuestGenerator.spawnplace = result.spawnplace;
        QuestGenerator.oldlevel = result.oldlevel;
		return result;
	}

	public static GameData LoadFromText (string text)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(GameData));

		// Unlike load, this leaves playersettings and QuestGenerator untouched, so the caller must
		// copy fields out itself.
		return serializer.Deserialize(XmlReader.Create(new StringReader(text), SafeReaderSettings())) as GameData;
	}

	// Reader settings that refuse DTDs and external entities
	private static XmlReaderSettings SafeReaderSettings ()
	{
		XmlReaderSettings settings = new XmlReaderSettings ();
		settings.ProhibitDtd = true;
		// A null resolver stops the reader from fetching any external resource the XML names.
		settings.XmlResolver = null;
		return settings;
	}

}
