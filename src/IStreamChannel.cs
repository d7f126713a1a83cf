/// <summary>
/// A module that casts another champion's spells while the player's spells carry that champion's names.
/// </summary>
internal interface IStreamChannel
{
    string GetName();

    bool IsOpen();

    void Open();

    void Send();

    void OnHarass();

    void Disconnect();
}
