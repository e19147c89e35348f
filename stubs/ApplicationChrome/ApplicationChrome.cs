// Stand-in for the ApplicationChrome Android plug-in (the status and navigation bars): there are no
// device bars; it keeps the states set on it.
public static class ApplicationChrome
{
    public enum States { TranslucentOverContent, Hidden }

    public static States statusBarState;
    public static States navigationBarState;

    public static void Initialize() { }
}
