public static class TagStrings
{
    public static class Generic_GUIID_Tags
    {
        public const string TransparentCoinGUIID = "TransparentCoinGUIID";
    }
}
