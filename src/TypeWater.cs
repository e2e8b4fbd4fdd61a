/*
 * Plays an entry animation for the board's interior pieces, rotating through seven styles on
 * successive calls. AnimationPikachu takes grids and sizes from
 * MainObjControl.Instant.cubeCreater, reads and advances the stored style in Settings, and starts
 * one coroutine. Each coroutine puts every interior piece into a start pose, brings pieces to
 * their listPost places in timed waves, then sets MainState.allowButton to true. Border rows and
 * columns are left alone.
 */
using UnityEngine;
using System.Collections;

public class TypeWater : MonoBehaviour
{
    Vector3[,] listPost;
    public GameObject[,] listPikachu;
    /// <summary>
    /// Both counts include the border rows and columns, which is why every loop runs from 1 to
    /// count-2.
    /// </summary>
    int numberRow;
    int numberCol;
    public void AnimationPikachu()
    {
        // The grid references are fetched on every call, so each run uses whatever cubeCreater
        // holds at that moment.
        listPost = MainObjControl.Instant.cubeCreater.listPost;
        listPikachu = MainObjControl.Instant.cubeCreater.listPikachu;
        numberRow = MainObjControl.Instant.cubeCreater.numberRow;
        numberCol = MainObjControl.Instant.cubeCreater.numberCol;

        // A stored value v of at most 6 plays style v and stores v+1; above 6 it plays style 6 and
        // stores 0. So stored 6 plays 6 and stores 7, stored 7 plays 6 again and resets to 0, and
        // a negative value reaches default and plays 6.
        int typeWater = Settings.GetTypeMove;
        if (typeWater > 6)
        {
            typeWater = 6;
            Settings.SetTypeMove(0);
        }
        else
        {
            Settings.SetTypeMove(Settings.GetTypeMove + 1);
        }

        switch (typeWater)
        {
            case 0:
                StartCoroutine(Waiter0());
                break;
            case 1:
                StartCoroutine(Waiter1());
                break;
            case 2:
                StartCoroutine(Waiter2());
                break;
            case 3:
                StartCoroutine(Waiter3());
                break;
            case 4:
                StartCoroutine(Waiter4());
                break;
            case 5:
                StartCoroutine(Waiter5());
                break;
            default:
                StartCoroutine(Waiter6());
                break;
        }
    }
    /// <summary>
    /// Collapses every piece to the local origin, then starts MoveLocal toward listPost with 0.2f
    /// for a whole row at once, waiting 0.05 s between rows.
    /// </summary>
    IEnumerator Waiter0()
    {

        for (int a = 1; a < numberRow - 1; a++)
            for (int b = 1; b < numberCol - 1; b++)
            {
                listPikachu[a, b].transform.localPosition = Vector3.zero;
            }
        for (int a = 1; a < numberRow - 1; a++)
        {
            for (int b = 1; b < numberCol - 1; b++)
                StartCoroutine(EffectControl.MoveLocal(listPikachu[a, b], listPost[a, b], 0.2f));
            yield return new WaitForSeconds(0.05f);
        }
        MainState.allowButton = true;


    }
    /// <summary>
    /// Parks pieces at (-100, -100, -100), then snaps them back one at a time in row-major order
    /// with no tween; WaitForSeconds never resumes within the same frame, so at most one piece is
    /// placed per frame.
    /// </summary>
    IEnumerator Waiter1()
    {
        for (int a = 1; a < numberRow - 1; a++)
            for (int b = 1; b < numberCol - 1; b++)
            {
                listPikachu[a, b].transform.localPosition = new Vector3(-100f, -100f, -100f);
            }
        for (int a = 1; a < numberRow - 1; a++)
            for (int b = 1; b < numberCol - 1; b++)
            {
                listPikachu[a, b].transform.localPosition = listPost[a, b];
                yield return new WaitForSeconds(0.002f);
            }
        MainState.allowButton = true;

    }
    /// <summary>
    /// Offsets each piece along x to 30 plus its row, keeping y and z, then releases whole columns
    /// in order 0.13 s apart with MoveLocal 0.4f.
    /// </summary>
    IEnumerator Waiter2()
    {
        for (int a = 1; a < numberRow - 1; a++)
            for (int b = 1; b < numberCol - 1; b++)
            {
                listPikachu[a, b].transform.localPosition = new Vector3(30 + a, listPost[a, b].y, listPost[a, b].z);
            }
        for (int b = 1; b < numberCol - 1; b++)
        {
            for (int a = 1; a < numberRow - 1; a++)
                StartCoroutine(EffectControl.MoveLocal(listPikachu[a, b], listPost[a, b], 0.4f));
            yield return new WaitForSeconds(0.13f);
        }
        MainState.allowButton = true;

    }
    /// <summary>
    /// All pieces start at (-10, 0, -10) and are launched one by one in row-major order, 0.008 s
    /// apart.
    /// </summary>
    IEnumerator Waiter3()
    {
        for (int a = 1; a < numberRow - 1; a++)
            for (int b = 1; b < numberCol - 1; b++)
            {
                listPikachu[a, b].transform.localPosition = new Vector3(-10, 0, -10);
            }
        for (int a = 1; a < numberRow - 1; a++)
        {
            for (int b = 1; b < numberCol - 1; b++)
            {
                StartCoroutine(EffectControl.MoveLocal(listPikachu[a, b], listPost[a, b], 0.3f));
                yield return new WaitForSeconds(0.008f);
            }

        }

        MainState.allowButton = true;

    }
    /// <summary>
    /// Places pieces at their final spots with zero scale and grows them row by row in a snake: odd
    /// rows, starting with row 1, run from column numberCol-2 back to 1, even rows from 1 forward.
    /// The target scale puts pikachuYScale on z.
    /// </summary>
    IEnumerator Waiter4()
    {
        for (int a = 1; a < numberRow - 1; a++)
            for (int b = 1; b < numberCol - 1; b++)
            {
                listPikachu[a, b].transform.localScale = new Vector3(0, 0, 0);
                listPikachu[a, b].transform.localPosition = listPost[a, b];
            }
        for (int a = 1; a < numberRow - 1; a++)
        {
            if (a % 2 == 0)
            {
                for (int b = 1; b < numberCol - 1; b++)
                {
                    StartCoroutine(EffectControl.Scale(listPikachu[a, b].transform, new Vector3(GameDefine.pikachuNormalScale, GameDefine.pikachuNormalScale, GameDefine.pikachuYScale), 0.9f));
                    yield return new WaitForSeconds(0.008f);
                }
            }
            else
            {
                for (int b = numberCol - 2; b > 0; b--)
                {
                    StartCoroutine(EffectControl.Scale(listPikachu[a, b].transform, new Vector3(GameDefine.pikachuNormalScale, GameDefine.pikachuNormalScale, GameDefine.pikachuYScale), 0.9f));
                    yield return new WaitForSeconds(0.008f);
                }
            }
        }

        MainState.allowButton = true;

    }
    /// <summary>
    /// Column version of Waiter4: odd columns, starting with column 1, grow from row numberRow-2
    /// back to 1, even columns from row 1 forward.
    /// </summary>
    IEnumerator Waiter5()
    {
        for (int a = 1; a < numberRow - 1; a++)
            for (int b = 1; b < numberCol - 1; b++)
            {
                listPikachu[a, b].transform.localScale = new Vector3(0, 0, 0);
                listPikachu[a, b].transform.localPosition = listPost[a, b];
            }
        for (int b = 1; b < numberCol - 1; b++)
        {
            if (b % 2 == 0)
            {
                for (int a = 1; a < numberRow - 1; a++)
                {
                    StartCoroutine(EffectControl.Scale(listPikachu[a, b].transform, new Vector3(GameDefine.pikachuNormalScale, GameDefine.pikachuNormalScale, GameDefine.pikachuYScale), 0.9f));
                    yield return new WaitForSeconds(0.008f);
                }
            }
            else
            {
                for (int a = numberRow - 2; a > 0; a--)
                {
                    StartCoroutine(EffectControl.Scale(listPikachu[a, b].transform, new Vector3(GameDefine.pikachuNormalScale, GameDefine.pikachuNormalScale, GameDefine.pikachuYScale), 0.9f));
                    yield return new WaitForSeconds(0.008f);
                }
            }
        }
        MainState.allowButton = true;

    }
    /// <summary>
    /// Pushes each piece along z to 25 plus its row, keeping x and y, then brings rows back 0.1 s
    /// apart with MoveLocal 0.6f.
    /// </summary>
    IEnumerator Waiter6()
    {
        for (int a = 1; a < numberRow - 1; a++)
            for (int b = 1; b < numberCol - 1; b++)
            {
                listPikachu[a, b].transform.localPosition = new Vector3(listPost[a, b].x, listPost[a, b].y, 25 + a);
            }
        for (int a = 1; a < numberRow - 1; a++)
        {
            for (int b = 1; b < numberCol - 1; b++)
                StartCoroutine(EffectControl.MoveLocal(listPikachu[a, b], listPost[a, b], 0.6f));
            yield return new WaitForSeconds(0.1f);
        }
        MainState.allowButton = true;

    }
}
