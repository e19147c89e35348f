/*
 * Holds a serialized Canvas reference and hands it out through GetCanvas, with a static Instance
 * accessor.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
public class IndicatorCanvas : MonoBehaviour
{
    private static IndicatorCanvas instance;
	
	[SerializeField] private Canvas canvas;
    public static IndicatorCanvas Instance
    {
        get
        {
            return instance;
        }
    }

    public Canvas GetCanvas()
    {
        return canvas;
    }
}
