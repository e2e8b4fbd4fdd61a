using UnityEngine;

/// <summary>
/// Values kept between runs in PlayerPrefs.
/// </summary>
public static class Settings
{
    public static int GetTypeMove
    {
        get { return PlayerPrefs.GetInt("TypeMove", 0); }
    }

    public static void SetTypeMove(int value)
    {
        PlayerPrefs.SetInt("TypeMove", value);
    }
}
