using System;
using UnityEngine;

/// <summary>
/// The map data made with the level editor: for each level the vehicle's start and the parking
/// spot.
/// </summary>
public class ImlLevelEditorData : ScriptableObject
{
    [Serializable]
    public class LevelData
    {
        public Vector3 startPosition;
        public Quaternion startRotation;
        public Vector3 parkingPosition;
        public Quaternion parkingRotation;
    }

    [Tooltip("One entry a level, level 1 first")]
    public LevelData[] levels;

    /// <summary>
    /// Puts the starting position and the parking checker where level levelNum (1-based) has them.
    /// </summary>
    public void LoadLevel(int levelNum)
    {
        LevelData level = levels[levelNum - 1];
        ALRORIOSingleton<P_Levels>.I.startingPosition.position = level.startPosition;
        ALRORIOSingleton<P_Levels>.I.startingPosition.localRotation = level.startRotation;
        ALRORIOSingleton<ParkingChecker>.I.transform.position = level.parkingPosition;
        ALRORIOSingleton<ParkingChecker>.I.transform.rotation = level.parkingRotation;
    }
}
