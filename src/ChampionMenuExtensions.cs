using EnsoulSharp.SDK;
using EnsoulSharp.SDK.MenuUI;

/// <summary>
/// Sets the image shown beside a menu's name.
/// </summary>
internal static class ChampionMenuExtensions
{
    public static Menu SetPlayerChampionLogo(Menu menu)
    {
        return SetChampionLogo(menu, GameObjects.Player.CharacterName);
    }

    public static Menu SetChampionLogo(Menu menu, string championName)
    {
        return SetBitmapLogo(menu, ImageResources.ChampionBitmap(championName));
    }

    /// <summary>
    /// Returns the same menu it was given, so calls can be nested around menu.Add.
    /// </summary>
    public static Menu SetBitmapLogo(Menu menu, byte[] image)
    {
        menu.SetLogo(image);
        return menu;
    }
}
