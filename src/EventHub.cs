using System;
using EnsoulSharp;

/// <summary>
/// Hands the game's update and draw events on to the callbacks subscribed.
/// </summary>
internal static class EventHub
{
    public delegate void UpdateCallback(EventArgs args);

    public delegate void DrawCallback(EventArgs args);

    public static void SubscribeUpdate(UpdateCallback callback)
    {
        Game.OnUpdate += args => callback(args);
    }

    public static void SubscribeDraw(DrawCallback callback)
    {
        Drawing.OnDraw += args => callback(args);
    }
}
