/*
 * Static shared values: anchor positions off to the right, left and top and at the centre, the
 * piece scales TypeWater grows pieces to, and page identifier strings.
 */
using UnityEngine;

public class GameDefine
{

    public static Vector2 posRight = new Vector2(2000, 0);
    public static Vector2 posLeft = new Vector2(-2000, 0);
    public static Vector2 posTop = new Vector2(0, 1133);
    public static Vector2 posCenter = new Vector2(0, 0);

    public static float pikachuNormalScale = .499f;
    public static float pikachuYScale = 0.15f;



    public static string pageID = "YOUR_FACEBOOK_PAGE_ID";
    public static string pageName = "Connect Animal Game";
}
