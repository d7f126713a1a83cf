using System.IO;

/// <summary>
/// The menu images, shipped in Resources/ as blank placeholders.
/// </summary>
internal static class ImageResources
{
    public static byte[] PredictionBitmap()
    {
        return Load("Prediction.png");
    }

    public static byte[] DrawRangeBitmap()
    {
        return Load("DrawRange.png");
    }

    /// <summary>
    /// One placeholder stands for every champion's square.
    /// </summary>
    public static byte[] ChampionBitmap(string championName)
    {
        return Load("Champion.png");
    }

    private static byte[] Load(string name)
    {
        using var stream = typeof(ImageResources).Assembly.GetManifestResourceStream("Resources." + name);
        using var memory = new MemoryStream();
        stream.CopyTo(memory);
        return memory.ToArray();
    }
}
