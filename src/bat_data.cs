/*
 * XML-serializable bat settings and their container asset.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
[XmlRoot("BatData")]
public class BatData
{

    
    [XmlElement("_Power")]
    [Range(0.1f, 3.0f)]
  public   float _Power;
    [XmlElement("_Strength")]
    [Range(0.1f, 3.0f)]
    public float _Strength;
    /// <summary>
    /// Sprite and name are excluded from XML, so only numbers and flags persist.
    /// </summary>
    [XmlIgnore]
    public Sprite _Bat;
    [XmlElement("coins")]
     public int coins;
    [XmlElement("isLocked")]
     public bool isLocked;
    [XmlElement("Level")]
    public int Level;
     [XmlElement("id")]
    public int id;
 
    [XmlIgnore]
    public string _BatName;
}
/// <summary>
/// Bats uses the same "BatData" root name as BatData.
/// </summary>
[XmlRoot("BatData")]
[CreateAssetMenu(fileName = "Data", menuName = "Items/Bat", order = 1)]
public class Bats: ScriptableObject
{
    [XmlElement("_BatArray")]
public BatData[] _BatArray;
    [XmlElement("selectedBat")]
    public int selectedBat;
  
}
