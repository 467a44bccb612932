/*
 * Serializable settings for balls and launch paths, grouped in a Balls asset made from the asset
 * menu.
 */
using UnityEngine;

[System.Serializable]
public class BallData
{
    /// <summary>
    /// Range only limits the inspector slider.
    /// </summary>
    [Range(0.5f, 1f)]
    public float _massValue;
    [Range(0.05f, 1f)]
    public float _progressValue;
    public Sprite _Ball;
    public GameObject _Trail;
}

[System.Serializable]
public class PathData
{
    [Range(5.0f, 20.0f)]
    public float _Speed;
    public EditorPathScript _path;
}

[CreateAssetMenu(fileName = "Data", menuName = "Items/Ball", order = 1)]
public class Balls : ScriptableObject
{
	public BallData[] _ballsArray;
	public PathData[] _pathsArray;
}
