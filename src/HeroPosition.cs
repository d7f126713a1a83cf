/*
 * Pairs a hero with a 3D position; both fields are readonly after construction.
 */
using EnsoulSharp;
using SharpDX;

internal struct HeroPosition
{
    public readonly AIHeroClient Hero;
    public readonly Vector3 Position;

    public HeroPosition ( AIHeroClient hero, Vector3 position )
    {
        Hero = hero;
        Position = position;
    }
}
