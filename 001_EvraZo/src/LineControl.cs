public static class LineControl
{
    public static int placePointDivider = 3;
}
