/*
 * Unity component for the links view; OnEnable lists GDPRSettings' privacy links, a PrivacyLink row
 * each.
 */
using UnityEngine;

namespace LionStudios.GDPR
{
    public class PrivacyLinksView : MonoBehaviour
    {
        void OnEnable()
        {
            foreach (Transform row in transform)
                Destroy(row.gameObject);
            foreach (string link in GDPRSettings.Get().privacyLinks)
                PrivacyLink.Create(transform, link);
        }
    }
}
