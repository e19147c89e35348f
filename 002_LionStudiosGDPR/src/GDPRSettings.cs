/*
 * Project-wide GDPR configuration asset, loaded from Resources under its class name and cached in
 * a static field on the first Get. It supplies the prompt prefab, app name, banner options,
 * colors, font and privacy links that the dialog code reads.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LionStudios.GDPR
{
    public class GDPRSettings : ScriptableObject
    {
        public const string DirName = "LionStudios";
        public const string AssetDir = "Assets/LionStudios/Resources/";
        protected static GDPRSettings _Settings;

        [Header("General")]
        [SerializeField]
        public string appName;
        [SerializeField]
        public bool showFixItBannerOnDecline;
        [SerializeField]
        public float fixItBannerHeight;
        [SerializeField]
        public BribeNor gdprPrefab;
        [Header("Graphics")]
        [SerializeField]
        public Font font;
        [SerializeField]
        public float fontScale;
        [SerializeField]
        public Color titleFontColor;
        [SerializeField]
        public Color baseFontColor;
        [SerializeField]
        public Color secondaryColor;
        [SerializeField]
        public bool showBorders;
        [SerializeField]
        public Color backgroundColor;
        [Header("Privacy")]
        [SerializeField]
        public List<string> privacyLinks;

        public static GDPRSettings Get()
        {
            if (_Settings == null)
                _Settings = Resources.Load<GDPRSettings>(nameof(GDPRSettings));
            return _Settings;
        }

        public static void AddPrivacyLink(string link)
        {
            // Duplicates are ignored, so adding the same link twice keeps a single entry.
            if (!Get().privacyLinks.Contains(link))
                Get().privacyLinks.Add(link);
        }
    }
}
