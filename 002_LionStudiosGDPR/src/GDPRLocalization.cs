/*
 * Loads the text resource for the system language, falling back to English when that language is
 * not listed. Each key=value line writes its value into the Text on the child found at the key's
 * path.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LionStudios.GDPR
{
    public class GDPRLocalization : MonoBehaviour
    {
        public List<SystemLanguage> availableLanguages;

        public void ParseStrings()
        {
            SystemLanguage language = availableLanguages.Contains(Application.systemLanguage) ? Application.systemLanguage : SystemLanguage.English;
            TextAsset strings = Resources.Load<TextAsset>("GDPRLocalization/" + language);
            foreach (string line in strings.text.Split('\n'))
            {
                int split = line.IndexOf('=');
                // Lines without '=' are skipped; splitting at the first '=' lets values contain
                // '='.
                if (split < 0)
                    continue;
                Transform target = transform.Find(line.Substring(0, split).Trim());
                if (target != null)
                    target.GetComponent<Text>().text = line.Substring(split + 1).Trim();
            }
        }
    }
}
