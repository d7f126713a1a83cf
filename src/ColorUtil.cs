using SharpDX;

internal static class ColorUtil
{
    public static Color MakeColor(int r, int g, int b, int a)
    {
        // Each value is cut to its low byte: 300 becomes 44.
        return new Color((byte)r, (byte)g, (byte)b, (byte)a);
    }
}
