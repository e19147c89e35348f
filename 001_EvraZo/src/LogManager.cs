/*
 * Singleton that forwards messages to Debug.Log only in development builds and the Editor, where
 * Debug.isDebugBuild is true.
 */
using UnityEngine;

public class LogManager : MonoBehaviour
{
    private static LogManager instance;
    public static LogManager Instance
    {
        get
        {
            return instance;
        }
    }
    
    public void Awake()
    {
        instance = this;
    }
    
    public void DebugLog(string text)
    {
        if (Debug.isDebugBuild)
            Debug.Log(text);
    }
}
