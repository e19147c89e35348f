// Stand-in for the parts of Unity the GDPR plug-in calls: the device language
// (Application.systemLanguage, from the machine's UI culture), text assets and the UI layout groups
// (plain components; nothing is laid out).
using System;
using System.Globalization;

namespace UnityEngine
{
    public enum SystemLanguage { English, German, Unknown }

    public static partial class Application
    {
        public static SystemLanguage systemLanguage =
            Enum.TryParse(CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown;
    }

    public partial class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }
}

namespace UnityEngine.UI
{
    public partial class VerticalLayoutGroup : EventSystems.UIBehaviour { }
    public partial class HorizontalLayoutGroup : EventSystems.UIBehaviour { }
}
