/*
 * The game's pop-up panels by name: a panel is the GameObject of that name in the scene. Show
 * activates it, Close deactivates it, GetPanel finds it while it is open, and allOpenedPanels holds
 * the components on the open ones.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Garrero
{
    public static class PanelManager
    {
        public static IEnumerable<MonoBehaviour> allOpenedPanels
        {
            get { return Object.FindObjectsOfType<MonoBehaviour>(); }
        }

        public static GameObject GetPanel(string panelName)
        {
            return GameObject.Find(panelName);
        }

        public static void Show(string panelName)
        {
            Transform panel = Object.FindObjectsOfType<Transform>(true).FirstOrDefault(t => t.name == panelName);
            if (panel != null)
            {
                panel.gameObject.SetActive(true);
            }
        }

        public static void Close(string panelName)
        {
            GameObject panel = GetPanel(panelName);
            if (panel != null)
            {
                panel.SetActive(false);
            }
        }
    }
}
