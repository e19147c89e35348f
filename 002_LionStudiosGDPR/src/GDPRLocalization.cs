using System.Collections.Generic;
using UnityEngine;

namespace LionStudios.GDPR
{
    public class GDPRLocalization : MonoBehaviour
    {
        public List<SystemLanguage> availableLanguages;

        public void ParseStrings()
        {
        }
    }
}
