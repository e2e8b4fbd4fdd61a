using UnityEngine;

/// <summary>
/// The scene's one object: it makes the game's parts on itself and starts the level.
/// </summary>
public class MainObjControl : MonoBehaviour
{
    public static MainObjControl Instant;

    #region PUBLIC
    public CubeCreater cubeCreater;
    public TypeAction typeAction;
    public TypeWater typeWater;
    public BoomControl boomControl;
    #endregion

    void Awake()
    {
        Instant = this;
        cubeCreater = gameObject.AddComponent<CubeCreater>();
        typeAction = gameObject.AddComponent<TypeAction>();
        typeWater = gameObject.AddComponent<TypeWater>();
        boomControl = gameObject.AddComponent<BoomControl>();
    }

    /// <summary>
    /// Input stays closed until the entrance animation opens it.
    /// </summary>
    void Start()
    {
        cubeCreater.CreateBoard();
        typeAction.SetBoard();
        MainState.SetState(MainState.State.Ingame);
        MainState.allowButton = false;
        typeWater.AnimationPikachu();
    }
}
