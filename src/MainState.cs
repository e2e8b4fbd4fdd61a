/// <summary>
/// Static game state shared by all scripts: the current state and whether clicks are allowed.
/// </summary>
public static class MainState
{
    public enum State { Ingame };

    static State state;
    public static bool allowButton;

    public static State GetState
    {
        get { return state; }
    }

    public static void SetState(State newState)
    {
        state = newState;
    }
}
