/// <summary>
/// A grid place; a class so that "no pick" can be null.
/// </summary>
public class Vec2
{
    public int R;
    public int C;

    public Vec2(int r, int c)
    {
        R = r;
        C = c;
    }
}
