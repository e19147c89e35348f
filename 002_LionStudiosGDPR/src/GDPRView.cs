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
        private float lastScale;
        private UnityEngine.EventSystems.EventSystem _tmpEventSystem;

        private void Awake()
        {
        }

        private void Start()
        {
        }

        private void OnDisable()
        {
        }

        public void UpdateFormatting()
        {
        }

        public void ScaleFonts(float newScale)
        {
        }
    }
}
