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
        }

        private void Update()
        {
        }

        private void EnforceScreen()
        {
        }
    }
}
