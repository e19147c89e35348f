/*
 * Unity component for the links view; its OnEnable hook runs nothing.
 */
using UnityEngine;

namespace LionStudios.GDPR
{
    public class PrivacyLinksView : MonoBehaviour
    {
        void OnEnable()
        {
        }
    }
}
