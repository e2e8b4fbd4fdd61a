using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The board as the rules see it, and the picks: a second pick hands the pair to TypeAction's rule
/// for this level.
/// </summary>
public class GamePlaying : MonoBehaviour
{
    #region PUBLIC
    public int typeLevel = 1;
    public int row;
    public int col;
    public int centerRow;
    public int centerCol;
    public Vector3[,] POS;
    public GameObject[,] listPikachu;
    public Pikachu[,] listScipt;
    public bool[,] map;
    #endregion
    protected Vec2 pos1;
    protected Vec2 pos2;

    /// <summary>
    /// Takes the board from the cube creator; the arrays are shared, not copied. map is true where
    /// a living tile stands; the border ring stays empty.
    /// </summary>
    public void SetBoard()
    {
        CubeCreater cubeCreater = MainObjControl.Instant.cubeCreater;
        row = cubeCreater.numberRow;
        col = cubeCreater.numberCol;
        centerRow = (row - 1) / 2;
        centerCol = (col - 1) / 2;
        POS = cubeCreater.listPost;
        listPikachu = cubeCreater.listPikachu;
        listScipt = new Pikachu[row, col];
        map = new bool[row, col];
        for (int r = 1; r < row - 1; r++)
            for (int c = 1; c < col - 1; c++)
            {
                listScipt[r, c] = listPikachu[r, c].GetComponent<Pikachu>();
                map[r, c] = true;
            }
    }

    /// <summary>
    /// The first pick is lit; picking it again drops it; a second pick runs the level's rule and
    /// both picks are cleared for the next pair.
    /// </summary>
    public void SetMapValue(GameObject obj, int r, int c)
    {
        Pikachu script = obj.GetComponent<Pikachu>();
        if (pos1 == null)
        {
            pos1 = new Vec2(r, c);
            script.MoveUp(false);
            script.SetSelecting();
        }
        else if (pos1.R == r && pos1.C == c)
        {
            script.MoveDown();
            script.SetFree();
            pos1 = null;
        }
        else
        {
            pos2 = new Vec2(r, c);
            MainObjControl.Instant.typeAction.CallAction(typeLevel, pos2);
            pos1 = null;
            pos2 = null;
        }
    }

    /// <summary>
    /// Returns the corners of a line of at most three straight segments through empty cells, the
    /// border ring included, or null when none joins the two cells.
    /// </summary>
    public List<Vec2> CheckpairOnly(Vec2 a, Vec2 b)
    {
        for (int c = 0; c < col; c++)
        {
            List<Vec2> line = CheckLine(a, new Vec2(a.R, c), new Vec2(b.R, c), b);
            if (line != null)
                return line;
        }
        for (int r = 0; r < row; r++)
        {
            List<Vec2> line = CheckLine(a, new Vec2(r, a.C), new Vec2(r, b.C), b);
            if (line != null)
                return line;
        }
        return null;
    }

    List<Vec2> CheckLine(Vec2 a, Vec2 p, Vec2 q, Vec2 b)
    {
        if (IsClear(a, p, a, b) && IsClear(p, q, a, b) && IsClear(q, b, a, b))
            return new List<Vec2> { a, p, q, b };
        return null;
    }

    /// <summary>
    /// Every cell from one end of a straight segment to the other is empty, the pair's own cells
    /// aside.
    /// </summary>
    bool IsClear(Vec2 from, Vec2 to, Vec2 a, Vec2 b)
    {
        int stepR = to.R > from.R ? 1 : (to.R < from.R ? -1 : 0);
        int stepC = to.C > from.C ? 1 : (to.C < from.C ? -1 : 0);
        int r = from.R;
        int c = from.C;
        while (true)
        {
            if (map[r, c] && !(r == a.R && c == a.C) && !(r == b.R && c == b.C))
                return false;
            if (r == to.R && c == to.C)
                return true;
            r += stepR;
            c += stepC;
        }
    }

    protected bool CheckSame()
    {
        if (pos1.R == pos2.R && pos1.C == pos2.C)
            return false;
        return listScipt[pos1.R, pos1.C].index == listScipt[pos2.R, pos2.C].index;
    }

    /// <summary>
    /// The pair is marked dead before the first yield, since the rule moves the arrays right after;
    /// the two tiles are held here for their burst.
    /// </summary>
    protected IEnumerator EffectBoom()
    {
        Pikachu first = listScipt[pos1.R, pos1.C];
        Pikachu second = listScipt[pos2.R, pos2.C];
        first.SetDie();
        second.SetDie();
        map[pos1.R, pos1.C] = false;
        map[pos2.R, pos2.C] = false;
        yield return null;
        Boom(first);
        Boom(second);
    }

    void Boom(Pikachu script)
    {
        MainObjControl.Instant.boomControl.GetBoom().Boom(script.transform.position, script.GetTexture());
        script.gameObject.SetActive(false);
    }

    protected void CheckFail()
    {
        listScipt[pos1.R, pos1.C].MoveDown();
        listScipt[pos1.R, pos1.C].SetFree();
        listScipt[pos2.R, pos2.C].MoveDown();
        listScipt[pos2.R, pos2.C].SetFree();
    }

    protected int GetDistance(Vec2 a, Vec2 b)
    {
        return System.Math.Abs(a.R - b.R) + System.Math.Abs(a.C - b.C);
    }
}
