using System.Linq;
using UnityEngine;

/// <summary>
/// Base of the scripts a scene holds once: I is the scene's one T, found whether its object is
/// shown or not.
/// </summary>
public class ALRORIOSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T I
    {
        get
        {
            // A destroyed instance equals null, so after a scene load the new scene's T is found.
            if (_instance == null)
            {
                _instance = (T)Resources.FindObjectsOfTypeAll(typeof(T)).FirstOrDefault();
            }
            return _instance;
        }
    }
}
