/*
 * Keeps bat progress in bats.xml under persistentDataPath. Awake, resume and focus gain copy the
 * saved values over the Bats asset, and pause, focus loss and quit write the whole asset back.
 * With no file, loading does nothing and the asset's values stay.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

public class DataStorage : MonoBehaviour {
	public Bats _Bats;
	void Awake () {
       
        LoadFromXML();
       
    }
    void LoadFromXML()
    {
        if (File.Exists(Path.Combine(Application.persistentDataPath, "bats.xml")))
            {
            
            Bats loadBat = Deserialize<Bats>(Path.Combine(Application.persistentDataPath, "bats.xml"));
            
            // Copies by index up to the shorter array; sprite and name are not stored in the file,
            // so they always come from the asset.
            for (var i = 0; i < loadBat._BatArray.Length && i < _Bats._BatArray.Length; i++)
            {
                _Bats._BatArray[i]._Power = loadBat._BatArray[i]._Power;
                _Bats._BatArray[i]._Strength = loadBat._BatArray[i]._Strength;
                _Bats._BatArray[i].isLocked = loadBat._BatArray[i].isLocked;
                _Bats._BatArray[i].coins = loadBat._BatArray[i].coins;
                _Bats._BatArray[i].id = loadBat._BatArray[i].id;
                
            }
            _Bats.selectedBat = loadBat.selectedBat;
        }
	}

    public static T Deserialize<T>(string path)
    {
        var serializer = new XmlSerializer(typeof(T));
        using var reader = new StreamReader(path);
        var settings = new XmlReaderSettings();
        // Rejects any document that contains a DTD, and a null resolver stops external resources
        // from being fetched.
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.XmlResolver = null;
        using var xmlReader = XmlReader.Create(reader.BaseStream, settings);
        return (T)serializer.Deserialize(xmlReader);
    }

    void OnApplicationQuit()
    {
SaveDataToXML();
    }

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            SaveDataToXML();
        }else
        {
            LoadFromXML();
        }
        
        
    }
    void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            SaveDataToXML();
        }
        else
        {
            LoadFromXML();
        }
    }
    void SaveDataToXML()
    {
        var serializer = new XmlSerializer(typeof(Bats));
        // StreamWriter overwrites any existing file; the using declarations close both at method
        // end.
        using var stream = new StreamWriter(Path.Combine(Application.persistentDataPath, "bats.xml"));
        serializer.Serialize(stream.BaseStream, _Bats);
    }
}
