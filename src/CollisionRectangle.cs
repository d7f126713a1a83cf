using EnsoulSharp.SDK;
using SharpDX;

/// <summary>
/// The rectangle that a line of the given width covers from start to end.
/// </summary>
internal sealed class CollisionRectangle
{
    private readonly Vector2 start;

    private readonly Vector2 end;

    private readonly float width;

    public CollisionRectangle(Vector3 start, Vector3 end, float width)
    {
        this.start = start.ToVector2();
        this.end = end.ToVector2();
        this.width = width;
    }

    public bool IsOutside(Vector2 point)
    {
        var length = Vector2.Distance(start, end);
        var direction = (end - start) / length;
        var along = Vector2.Dot(point - start, direction);
        var across = Vector2.Dot(point - start, new Vector2(-direction.Y, direction.X));
        return along < 0 || along > length || System.Math.Abs(across) > width / 2;
    }
}
