using EnsoulSharp;
using EnsoulSharp.SDK;

/// <summary>
/// The start: the platform calls Main, and the player's champion gets its script once the game has loaded.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        GameEvent.OnGameLoad += OnGameLoad;
    }

    private static void OnGameLoad()
    {
        switch (GameObjects.Player.CharacterName)
        {
            case "Nami":
                MoonNamiMenu.CreateMenu();
                break;
            case "Seraphine":
                DamageHelpers.Initialize();
                new SeraphineScript();
                break;
            case "MonkeyKing":
                WukongMenuBuilder.BuildMenu();
                break;
            case "Aphelios":
                new ApheliosAutoQLogic();
                break;
            case "Viego":
                new ViegoScript();
                break;
        }
    }
}
