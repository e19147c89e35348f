// Part of the Unity engine stand-in for the settings panel: a button's image (the Image on its
// object, as the editor assigns it), opening a URL, which has no browser here: it keeps the URL and
// prints one line with it, and the system clipboard (GUIUtility.systemCopyBuffer), which keeps the text copied.
namespace UnityEngine
{
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; }
    }

    public static partial class Application
    {
        public static string lastOpenedURL { get; private set; }
        public static void OpenURL(string url) { lastOpenedURL = url; System.Console.WriteLine("[open url] " + url); }
    }
}

namespace UnityEngine.UI
{
    public partial class Selectable
    {
        public Image image { get { return GetComponent<Image>(); } }
    }
}
