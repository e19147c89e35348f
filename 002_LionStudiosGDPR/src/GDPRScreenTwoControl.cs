/*
 * Shows the vertical layout in portrait and the horizontal one otherwise, rechecked every frame so
 * rotating the device switches layouts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LionStudios.GDPR
{
    public class GDPRScreenTwoControl : MonoBehaviour
    {
        [SerializeField]
        private VerticalLayoutGroup _vertical;
        [SerializeField]
        private HorizontalLayoutGroup _horizontal;

        private void Start()
        {
            EnforceScreen();
        }

        private void Update()
        {
            EnforceScreen();
        }

        private void EnforceScreen()
        {
            // A square screen counts as portrait because the comparison uses >=.
            bool portrait = Screen.height >= Screen.width;
            _vertical.gameObject.SetActive(portrait);
            _horizontal.gameObject.SetActive(!portrait);
        }
    }
}
