// Stand-in for the Facebook SDK (Facebook.Unity): Init completes at once with success.
namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);

    public static partial class FB
    {
        public static bool IsInitialized { get; private set; }
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }
    }
}
