/*
 * Clickable link row: Create clones the GDPRLink prefab from Resources under a parent, writes the
 * URL into its child Text, and recolours that text on click.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LionStudios.GDPR
{
    public class PrivacyLink : Button
    {
        static Font _Font;

        public static void Create(Transform parent, string url)
        {
            // Passing false keeps the prefab's local layout relative to the parent.
            var o = Instantiate(Resources.Load<PrivacyLink>("GDPRLink"), parent, false);
            var text = o.GetComponentInChildren<Text>(true);
            text.text = url;
            o.onClick.AddListener(() => text.color = new Color(0.333f, 0.251f, 0.388f, 1f));//Change link color when used
        }
    }
}
