/*
 * Resolves a picked pair of cells, pos1 and pos2. CallAction picks one of seven handlers; each
 * accepts the pair only when CheckpairOnly returns non-null and CheckSame is true, then starts
 * EffectBoom, and types 2 to 7 then reorder the interior cells of the line holding each picked
 * cell, moving listPikachu, listScipt and map together. A rejected pair goes to CheckFail. Types 2
 * and 3 pack rows toward the low or high column end, 4 and 5 pack columns toward the low or high
 * row end, and 6 and 7 split a column or row at its centre and push each half outward.
 */
using System.Collections.Generic;
using UnityEngine;

public class TypeAction : GamePlaying
{
    /// <summary>
    /// Any type outside 1 to 7 matches no case, so nothing happens: no effect, no board change and
    /// no CheckFail. Each handler works from the inherited pos1 and pos2 fields.
    /// </summary>
    public void CallAction(int type, Vec2 newVec2)
    {
        switch (type)
        {
            case 1:
                CheckType1(newVec2);
                break;
            case 2:
                CheckType2(newVec2);
                break;
            case 3:
                CheckType3(newVec2);
                break;
            case 4:
                CheckType4(newVec2);
                break;
            case 5:
                CheckType5(newVec2);
                break;
            case 6:
                CheckType6(newVec2);
                break;
            case 7:
                CheckType7(newVec2);
                break;
        }
    }

    /// <summary>
    /// Type 1 only removes the pair; no surviving piece moves. Because &amp;&amp; short-circuits,
    /// CheckSame runs only after CheckpairOnly has returned non-null.
    /// </summary>
    void CheckType1(Vec2 pos)
    {
        if (CheckpairOnly(pos1, pos2) != null && CheckSame())
        {
            // StartCoroutine runs EffectBoom up to its first yield right away, so anything it does
            // before that point happens before the caller continues.
            StartCoroutine(EffectBoom());
        }
        else
            CheckFail();
    }
    /// <summary>
    /// Packs the live pieces of pos1's row toward column 1, keeping their order, and leaves the
    /// empties at the high end. Example with interior columns 1 to 4 holding A, empty, B, empty:
    /// the live pass collects A and B, the empty pass the two empty slots, and write-back puts A at
    /// 1, B at 2 and the empties at 3 and 4.
    /// </summary>
    void CheckType2(Vec2 pos)
    {
        if (CheckpairOnly(pos1, pos2) != null && CheckSame())
        {
            StartCoroutine(EffectBoom());
            // The two lists take GameObjects and their Pikachu scripts in the same order, so both
            // grids are permuted identically and stay aligned cell for cell.
            List<GameObject> tmpPikachu = new List<GameObject>();
            List<Pikachu> tmpScript = new List<Pikachu>();
            // Only interior columns 1 to col-2 are visited; columns 0 and col-1 are never moved.
            // Each interior cell is either live or empty in map, so between the two passes every
            // one is collected exactly once and the lists hold col-2 entries, which tmp[a-1] in
            // the write-back relies on.
            for (int a = 1; a < col - 1; a++)
            {
                if (map[pos1.R, a])
                {
                    tmpPikachu.Add(listPikachu[pos1.R, a]);
                    tmpScript.Add(listScipt[pos1.R, a]);
                }
            }
            for (int a = 1; a < col - 1; a++)
            {
                if (!map[pos1.R, a])
                {
                    tmpPikachu.Add(listPikachu[pos1.R, a]);
                    tmpScript.Add(listScipt[pos1.R, a]);
                }
            }
            // Write-back: column a takes entry a-1. The map bit is set from the script's isDie()
            // rather than copied from the old cell, so the final map follows each piece's own
            // state.
            for (int a = 1; a < col - 1; a++)
            {
                listPikachu[pos1.R, a] = tmpPikachu[a - 1];
                listScipt[pos1.R, a] = tmpScript[a - 1];
                if (!listScipt[pos1.R, a].isDie())
                {
                    map[pos1.R, a] = true;
                    // The old cell is read before SetValue overwrites it, so GetDistance measures
                    // from where the piece was to its new cell; that distance goes to MovingToPos
                    // with the POS target of the new cell. A piece that did not move gets its own
                    // cell as both ends.
                    Vec2 move1 = listScipt[pos1.R, a].GetValue();
                    listScipt[pos1.R, a].SetValue(pos1.R, a);
                    int distance = GetDistance(move1, listScipt[pos1.R, a].GetValue());
                    listScipt[pos1.R, a].MovingToPos(POS[pos1.R, a], distance);
                }
                else
                    map[pos1.R, a] = false;
            }
            // pos2's row gets the same packing only when it is a different row, so a row shared by
            // both picks is processed once.
            if (pos1.R != pos2.R)
            {
                tmpPikachu = new List<GameObject>();
                tmpScript = new List<Pikachu>();
                for (int a = 1; a < col - 1; a++)
                {
                    if (map[pos2.R, a])
                    {
                        tmpPikachu.Add(listPikachu[pos2.R, a]);
                        tmpScript.Add(listScipt[pos2.R, a]);
                    }
                }
                for (int a = 1; a < col - 1; a++)
                {
                    if (!map[pos2.R, a])
                    {
                        tmpPikachu.Add(listPikachu[pos2.R, a]);
                        tmpScript.Add(listScipt[pos2.R, a]);
                    }
                }
                for (int a = 1; a < col - 1; a++)
                {
                    // Same write-back and map rebuild, now along row pos2.R.
                    listPikachu[pos2.R, a] = tmpPikachu[a - 1];
                    listScipt[pos2.R, a] = tmpScript[a - 1];
                    if (!listScipt[pos2.R, a].isDie())
                    {
                        map[pos2.R, a] = true;
                        Vec2 move1 = listScipt[pos2.R, a].GetValue();
                        listScipt[pos2.R, a].SetValue(pos2.R, a);
                        int distance = GetDistance(move1, listScipt[pos2.R, a].GetValue());
                        listScipt[pos2.R, a].MovingToPos(POS[pos2.R, a], distance);
                    }
                    else
                        map[pos2.R, a] = false;
                }
            }
        }
        else
            CheckFail();
    }
    /// <summary>
    /// Mirror of type 2: the empty pass comes first and the live pass second, so live pieces pack
    /// toward column col-2 in their old order. Interior A, empty, B, empty becomes empty, empty, A,
    /// B.
    /// </summary>
    void CheckType3(Vec2 pos)
    {
        if (CheckpairOnly(pos1, pos2) != null && CheckSame())
        {
            StartCoroutine(EffectBoom());
            List<GameObject> tmpPikachu = new List<GameObject>();
            List<Pikachu> tmpScript = new List<Pikachu>();
            for (int a = 1; a < col - 1; a++)
            {
                if (!map[pos1.R, a])
                {
                    tmpPikachu.Add(listPikachu[pos1.R, a]);
                    tmpScript.Add(listScipt[pos1.R, a]);
                }
            }
            for (int a = 1; a < col - 1; a++)
            {
                if (map[pos1.R, a])
                {
                    tmpPikachu.Add(listPikachu[pos1.R, a]);
                    tmpScript.Add(listScipt[pos1.R, a]);
                }
            }
            // With the example above, A goes from column 1 to 3 and B from 3 to 4.
            for (int a = 1; a < col - 1; a++)
            {
                listPikachu[pos1.R, a] = tmpPikachu[a - 1];
                listScipt[pos1.R, a] = tmpScript[a - 1];
                if (!listScipt[pos1.R, a].isDie())
                {
                    map[pos1.R, a] = true;
                    Vec2 move1 = listScipt[pos1.R, a].GetValue();
                    listScipt[pos1.R, a].SetValue(pos1.R, a);
                    int distance = GetDistance(move1, listScipt[pos1.R, a].GetValue());
                    listScipt[pos1.R, a].MovingToPos(POS[pos1.R, a], distance);
                }
                else
                    map[pos1.R, a] = false;
            }
            // Skipped when both picks share a row.
            if (pos1.R != pos2.R)
            {
                tmpPikachu = new List<GameObject>();
                tmpScript = new List<Pikachu>();
                for (int a = 1; a < col - 1; a++)
                {
                    if (!map[pos2.R, a])
                    {
                        tmpPikachu.Add(listPikachu[pos2.R, a]);
                        tmpScript.Add(listScipt[pos2.R, a]);
                    }
                }
                for (int a = 1; a < col - 1; a++)
                {
                    if (map[pos2.R, a])
                    {
                        tmpPikachu.Add(listPikachu[pos2.R, a]);
                        tmpScript.Add(listScipt[pos2.R, a]);
                    }
                }
                for (int a = 1; a < col - 1; a++)
                {
                    listPikachu[pos2.R, a] = tmpPikachu[a - 1];
                    listScipt[pos2.R, a] = tmpScript[a - 1];
                    if (!listScipt[pos2.R, a].isDie())
                    {
                        map[pos2.R, a] = true;
                        Vec2 move1 = listScipt[pos2.R, a].GetValue();
                        listScipt[pos2.R, a].SetValue(pos2.R, a);
                        int distance = GetDistance(move1, listScipt[pos2.R, a].GetValue());
                        listScipt[pos2.R, a].MovingToPos(POS[pos2.R, a], distance);
                    }
                    else
                        map[pos2.R, a] = false;
                }
            }
        }
        else
            CheckFail();
    }
    /// <summary>
    /// Column form of type 2: walks interior rows 1 to row-2 of pos1's column, then of pos2's
    /// column if different, packing live pieces toward row 1. Interior rows A, empty, empty, B
    /// become A, B, empty, empty.
    /// </summary>
    void CheckType4(Vec2 pos)
    {
        if (CheckpairOnly(pos1, pos2) != null && CheckSame())
        {
            StartCoroutine(EffectBoom());
            List<GameObject> tmpPikachu = new List<GameObject>();
            List<Pikachu> tmpScript = new List<Pikachu>();
            // Rows 0 and row-1 lie outside every loop, so their cells never move; the two passes
            // again cover each interior row once, giving row-2 list entries.
            for (int a = 1; a < row - 1; a++)
            {
                if (map[a, pos1.C])
                {
                    tmpPikachu.Add(listPikachu[a, pos1.C]);
                    tmpScript.Add(listScipt[a, pos1.C]);
                }
            }
            for (int a = 1; a < row - 1; a++)
            {
                if (!map[a, pos1.C])
                {
                    tmpPikachu.Add(listPikachu[a, pos1.C]);
                    tmpScript.Add(listScipt[a, pos1.C]);
                }
            }
            for (int a = 1; a < row - 1; a++)
            {
                listPikachu[a, pos1.C] = tmpPikachu[a - 1];
                listScipt[a, pos1.C] = tmpScript[a - 1];
                if (!listScipt[a, pos1.C].isDie())
                {
                    map[a, pos1.C] = true;
                    Vec2 move1 = listScipt[a, pos1.C].GetValue();
                    // SetValue takes row then column, matching the R and C order used to index the
                    // grids.
                    listScipt[a, pos1.C].SetValue(a, pos1.C);
                    int distance = GetDistance(move1, listScipt[a, pos1.C].GetValue());
                    listScipt[a, pos1.C].MovingToPos(POS[a, pos1.C], distance);
                }
                else
                    map[a, pos1.C] = false;
            }
            // A column shared by both picks is packed once.
            if (pos1.C != pos2.C)
            {
                tmpPikachu = new List<GameObject>();
                tmpScript = new List<Pikachu>();
                for (int a = 1; a < row - 1; a++)
                {
                    if (map[a, pos2.C])
                    {
                        tmpPikachu.Add(listPikachu[a, pos2.C]);
                        tmpScript.Add(listScipt[a, pos2.C]);
                    }
                }
                for (int a = 1; a < row - 1; a++)
                {
                    if (!map[a, pos2.C])
                    {
                        tmpPikachu.Add(listPikachu[a, pos2.C]);
                        tmpScript.Add(listScipt[a, pos2.C]);
                    }
                }
                for (int a = 1; a < row - 1; a++)
                {
                    listPikachu[a, pos2.C] = tmpPikachu[a - 1];
                    listScipt[a, pos2.C] = tmpScript[a - 1];
                    if (!listScipt[a, pos2.C].isDie())
                    {
                        map[a, pos2.C] = true;
                        Vec2 move1 = listScipt[a, pos2.C].GetValue();
                        listScipt[a, pos2.C].SetValue(a, pos2.C);
                        int distance = GetDistance(move1, listScipt[a, pos2.C].GetValue());
                        listScipt[a, pos2.C].MovingToPos(POS[a, pos2.C], distance);
                    }
                    else
                        map[a, pos2.C] = false;
                }
            }
        }
        else
            CheckFail();
    }
    /// <summary>
    /// Column form of type 3: empties first, live pieces second, so live pieces pack toward row
    /// row-2. Interior rows A, empty, empty, B become empty, empty, A, B.
    /// </summary>
    void CheckType5(Vec2 pos)
    {
        if (CheckpairOnly(pos1, pos2) != null && CheckSame())
        {
            StartCoroutine(EffectBoom());
            List<GameObject> tmpPikachu = new List<GameObject>();
            List<Pikachu> tmpScript = new List<Pikachu>();
            for (int a = 1; a < row - 1; a++)
            {
                if (!map[a, pos1.C])
                {
                    tmpPikachu.Add(listPikachu[a, pos1.C]);
                    tmpScript.Add(listScipt[a, pos1.C]);
                }
            }
            for (int a = 1; a < row - 1; a++)
            {
                if (map[a, pos1.C])
                {
                    tmpPikachu.Add(listPikachu[a, pos1.C]);
                    tmpScript.Add(listScipt[a, pos1.C]);
                }
            }
            for (int a = 1; a < row - 1; a++)
            {
                listPikachu[a, pos1.C] = tmpPikachu[a - 1];
                listScipt[a, pos1.C] = tmpScript[a - 1];
                // A cell whose script reports dead is marked empty in map even though its
                // GameObject reference stays in the grid.
                if (!listScipt[a, pos1.C].isDie())
                {
                    map[a, pos1.C] = true;
                    Vec2 move1 = listScipt[a, pos1.C].GetValue();
                    listScipt[a, pos1.C].SetValue(a, pos1.C);
                    int distance = GetDistance(move1, listScipt[a, pos1.C].GetValue());
                    listScipt[a, pos1.C].MovingToPos(POS[a, pos1.C], distance);
                }
                else
                    map[a, pos1.C] = false;

            }
            // Second column only when it differs from pos1's.
            if (pos1.C != pos2.C)
            {
                tmpPikachu = new List<GameObject>();
                tmpScript = new List<Pikachu>();
                for (int a = 1; a < row - 1; a++)
                {
                    if (!map[a, pos2.C])
                    {
                        tmpPikachu.Add(listPikachu[a, pos2.C]);
                        tmpScript.Add(listScipt[a, pos2.C]);
                    }
                }
                for (int a = 1; a < row - 1; a++)
                {
                    if (map[a, pos2.C])
                    {
                        tmpPikachu.Add(listPikachu[a, pos2.C]);
                        tmpScript.Add(listScipt[a, pos2.C]);
                    }
                }
                for (int a = 1; a < row - 1; a++)
                {
                    listPikachu[a, pos2.C] = tmpPikachu[a - 1];
                    listScipt[a, pos2.C] = tmpScript[a - 1];
                    if (!listScipt[a, pos2.C].isDie())
                    {
                        map[a, pos2.C] = true;
                        Vec2 move1 = listScipt[a, pos2.C].GetValue();
                        listScipt[a, pos2.C].SetValue(a, pos2.C);
                        int distance = GetDistance(move1, listScipt[a, pos2.C].GetValue());
                        listScipt[a, pos2.C].MovingToPos(POS[a, pos2.C], distance);
                    }
                    else
                        map[a, pos2.C] = false;
                }
            }
        }
        else
            CheckFail();
    }
    /// <summary>
    /// Splits pos1's column at centerRow: live pieces in rows 1 to centerRow pack toward row 1,
    /// live pieces below pack toward row-2, and the empties gather in between. Example with row 8
    /// (interior 1 to 6), centerRow 3 and live A at 2, B at 4, C at 5: the passes yield A, empty,
    /// empty, empty, B, C, so A moves to 1, B to 5, C to 6 and rows 2 to 4 end empty.
    /// </summary>
    void CheckType6(Vec2 pos)
    {
        if (CheckpairOnly(pos1, pos2) != null && CheckSame())
        {
            StartCoroutine(EffectBoom());
            List<GameObject> tmpPikachu = new List<GameObject>();
            List<Pikachu> tmpScript = new List<Pikachu>();
            // Upper live pass over rows 1 to centerRow; with the empty pass and the lower live
            // pass from centerRow+1, each interior cell is taken once when centerRow lies between
            // 0 and row-2, keeping the list at row-2 entries.
            for (int a = 1; a < centerRow + 1; a++)
            {
                if (map[a, pos1.C])
                {
                    tmpPikachu.Add(listPikachu[a, pos1.C]);
                    tmpScript.Add(listScipt[a, pos1.C]);
                }
            }
            for (int a = 1; a < row - 1; a++)
            {
                if (!map[a, pos1.C])
                {
                    tmpPikachu.Add(listPikachu[a, pos1.C]);
                    tmpScript.Add(listScipt[a, pos1.C]);
                }
            }
            // The lower half starts at centerRow+1, so the centre row itself counts as upper half.
            for (int a = centerRow + 1; a < row - 1; a++)
            {
                if (map[a, pos1.C])
                {
                    tmpPikachu.Add(listPikachu[a, pos1.C]);
                    tmpScript.Add(listScipt[a, pos1.C]);
                }
            }
            // Each half keeps its own order, so upper pieces only move toward row 1 and lower
            // pieces toward row-2; none crosses the centre.
            for (int a = 1; a < row - 1; a++)
            {
                listPikachu[a, pos1.C] = tmpPikachu[a - 1];
                listScipt[a, pos1.C] = tmpScript[a - 1];
                if (!listScipt[a, pos1.C].isDie())
                {
                    map[a, pos1.C] = true;
                    Vec2 move1 = listScipt[a, pos1.C].GetValue();
                    listScipt[a, pos1.C].SetValue(a, pos1.C);
                    int distance = GetDistance(move1, listScipt[a, pos1.C].GetValue());
                    listScipt[a, pos1.C].MovingToPos(POS[a, pos1.C], distance);
                }
                else
                    map[a, pos1.C] = false;

            }
            // Repeated for pos2's column when it is a different column.
            if (pos1.C != pos2.C)
            {
                tmpPikachu = new List<GameObject>();
                tmpScript = new List<Pikachu>();
                for (int a = 1; a < centerRow + 1; a++)
                {
                    if (map[a, pos2.C])
                    {
                        tmpPikachu.Add(listPikachu[a, pos2.C]);
                        tmpScript.Add(listScipt[a, pos2.C]);
                    }
                }
                for (int a = 1; a < row - 1; a++)
                {
                    if (!map[a, pos2.C])
                    {
                        tmpPikachu.Add(listPikachu[a, pos2.C]);
                        tmpScript.Add(listScipt[a, pos2.C]);
                    }
                }
                for (int a = centerRow + 1; a < row - 1; a++)
                {
                    if (map[a, pos2.C])
                    {
                        tmpPikachu.Add(listPikachu[a, pos2.C]);
                        tmpScript.Add(listScipt[a, pos2.C]);
                    }
                }
                for (int a = 1; a < row - 1; a++)
                {
                    listPikachu[a, pos2.C] = tmpPikachu[a - 1];
                    listScipt[a, pos2.C] = tmpScript[a - 1];
                    if (!listScipt[a, pos2.C].isDie())
                    {
                        map[a, pos2.C] = true;
                        Vec2 move1 = listScipt[a, pos2.C].GetValue();
                        listScipt[a, pos2.C].SetValue(a, pos2.C);
                        int distance = GetDistance(move1, listScipt[a, pos2.C].GetValue());
                        listScipt[a, pos2.C].MovingToPos(POS[a, pos2.C], distance);
                    }
                    else
                        map[a, pos2.C] = false;
                }
            }
        }
        else
            CheckFail();
    }
    /// <summary>
    /// Row form of type 6, split at centerCol: live pieces in columns 1 to centerCol pack toward
    /// column 1, the rest toward col-2, empties in the middle. Example with col 7 (interior 1 to
    /// 5), centerCol 3 and live A at 3, B at 4: the passes yield A, empty, empty, empty, B, so A
    /// moves to 1, B to 5 and columns 2 to 4 end empty.
    /// </summary>
    void CheckType7(Vec2 pos)
    {
        if (CheckpairOnly(pos1, pos2) != null && CheckSame())
        {
            StartCoroutine(EffectBoom());
            List<GameObject> tmpPikachu = new List<GameObject>();
            List<Pikachu> tmpScript = new List<Pikachu>();
            // Left half is columns 1 to centerCol, right half centerCol+1 to col-2; the centre
            // column belongs to the left half.
            for (int a = 1; a < centerCol + 1; a++)
            {
                if (map[pos1.R, a])
                {
                    tmpPikachu.Add(listPikachu[pos1.R, a]);
                    tmpScript.Add(listScipt[pos1.R, a]);
                }
            }
            for (int a = 1; a < col - 1; a++)
            {
                if (!map[pos1.R, a])
                {
                    tmpPikachu.Add(listPikachu[pos1.R, a]);
                    tmpScript.Add(listScipt[pos1.R, a]);
                }
            }
            for (int a = centerCol + 1; a < col - 1; a++)
            {
                if (map[pos1.R, a])
                {
                    tmpPikachu.Add(listPikachu[pos1.R, a]);
                    tmpScript.Add(listScipt[pos1.R, a]);
                }
            }
            // Same write-back and map rebuild as the other handlers, applied along row pos1.R.
            for (int a = 1; a < col - 1; a++)
            {
                listPikachu[pos1.R, a] = tmpPikachu[a - 1];
                listScipt[pos1.R, a] = tmpScript[a - 1];
                if (!listScipt[pos1.R, a].isDie())
                {
                    map[pos1.R, a] = true;
                    Vec2 move1 = listScipt[pos1.R, a].GetValue();
                    listScipt[pos1.R, a].SetValue(pos1.R, a);
                    int distance = GetDistance(move1, listScipt[pos1.R, a].GetValue());
                    listScipt[pos1.R, a].MovingToPos(POS[pos1.R, a], distance);
                }
                else
                    map[pos1.R, a] = false;

            }
            // pos2's row is split and spread the same way only if it is a different row.
            if (pos1.R != pos2.R)
            {
                tmpPikachu = new List<GameObject>();
                tmpScript = new List<Pikachu>();
                for (int a = 1; a < centerCol + 1; a++)
                {
                    if (map[pos2.R, a])
                    {
                        tmpPikachu.Add(listPikachu[pos2.R, a]);
                        tmpScript.Add(listScipt[pos2.R, a]);
                    }
                }
                for (int a = 1; a < col - 1; a++)
                {
                    if (!map[pos2.R, a])
                    {
                        tmpPikachu.Add(listPikachu[pos2.R, a]);
                        tmpScript.Add(listScipt[pos2.R, a]);
                    }
                }
                for (int a = centerCol + 1; a < col - 1; a++)
                {
                    if (map[pos2.R, a])
                    {
                        tmpPikachu.Add(listPikachu[pos2.R, a]);
                        tmpScript.Add(listScipt[pos2.R, a]);
                    }
                }
                for (int a = 1; a < col - 1; a++)
                {
                    listPikachu[pos2.R, a] = tmpPikachu[a - 1];
                    listScipt[pos2.R, a] = tmpScript[a - 1];
                    if (!listScipt[pos2.R, a].isDie())
                    {
                        map[pos2.R, a] = true;
                        Vec2 move1 = listScipt[pos2.R, a].GetValue();
                        listScipt[pos2.R, a].SetValue(pos2.R, a);
                        int distance = GetDistance(move1, listScipt[pos2.R, a].GetValue());
                        // Movement for pos2's row starts only after pos1's row has been fully
                        // rewritten.
                        listScipt[pos2.R, a].MovingToPos(POS[pos2.R, a], distance);
                    }
                    else
                        map[pos2.R, a] = false;
                }
            }
        }

        else
            CheckFail();
    }
}
