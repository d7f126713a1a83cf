/// <summary>
/// A module that casts another champion's spells while the player's spells carry that champion's names.
/// </summary>
internal interface IChampionModule
{
    string GetName();

    bool IsActive();

    void ApplyHitChances();

    void ComboQ();

    void ComboW();

    void ComboE();
}
