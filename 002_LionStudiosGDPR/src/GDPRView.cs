/*
 * Applies colors, border visibility, font and font scale from GDPRSettings to the dialog's images
 * and texts. It also creates a temporary EventSystem when the scene has none and destroys it when
 * the view is disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LionStudios.GDPR
{
    public class GDPRView : MonoBehaviour
    {
        [SerializeField]
        private List<Image> backgroundImageList;
        [SerializeField]
        private List<Image> secondaryImageList;
        [SerializeField]
        private List<Image> borderImageList;
        [SerializeField]
        private List<Text> titleTextList;
        [SerializeField]
        private List<Text> textList;
        private Text[] fullTextList;
        /// <summary>
        /// The scale currently applied, so each rescale is relative to it rather than to the
        /// original sizes.
        /// </summary>
        private float lastScale;
        private UnityEngine.EventSystems.EventSystem _tmpEventSystem;

        private void Awake()
        {
            // Collected once, including inactive children; Text components added later are not
            // formatted.
            fullTextList = GetComponentsInChildren<Text>(true);
            lastScale = 1f;
        }

        private void Start()
        {
            // Only created when no EventSystem is current; OnDisable destroys only this one.
            if (UnityEngine.EventSystems.EventSystem.current == null)
                _tmpEventSystem = new GameObject("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
        }

        private void OnDisable()
        {
            if (_tmpEventSystem != null)
                Destroy(_tmpEventSystem.gameObject);
        }

        public void UpdateFormatting()
        {
            GDPRSettings settings = GDPRSettings.Get();
            foreach (Image image in backgroundImageList)
                image.color = settings.backgroundColor;
            foreach (Image image in secondaryImageList)
                image.color = settings.secondaryColor;
            foreach (Image image in borderImageList)
                image.enabled = settings.showBorders;
            foreach (Text text in titleTextList)
                text.color = settings.titleFontColor;
            foreach (Text text in textList)
                text.color = settings.baseFontColor;
            // A null font leaves each Text with its own font.
            if (settings.font != null)
                foreach (Text text in fullTextList)
                    text.font = settings.font;
            ScaleFonts(settings.fontScale);
        }

        public void ScaleFonts(float newScale)
        {
            foreach (Text text in fullTextList)
                text.fontSize = Mathf.RoundToInt(text.fontSize * newScale / lastScale);
            lastScale = newScale;
        }
    }
}
