/*
 * Drives a full level through MainObjControl and checks how its board behaves: the entrance,
 * picking and clearing pairs, the path check, the slide rules and the entrance style. Each test
 * starts from a fresh MainObjControl, reads the board from its typeAction field and moves the
 * clock with Engine.RunSeconds. SetPair forges the tile faces so that exactly one pair matches,
 * and Click sends OnMouseDown to a tile the way a mouse press would. Inner cells run from 1 to
 * row-2 and 1 to col-2. The ring of cells around them stays empty, which lets paths run along the
 * edge.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The level as MainObjControl starts it; clicks reach the tiles as the example sends them.
/// </summary>
public class BoardTests : SceneTest
{
    readonly MainObjControl main;
    readonly TypeAction board;

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own level.
    /// </summary>
    public BoardTests()
    {
        main = NewObject("MainObjControl").AddComponent<MainObjControl>();
        board = main.typeAction;
    }

    /// <summary>
    /// typeLevel is set before the clock first moves; three seconds then covers the entrance, as
    /// the first test shows that input opens within that time.
    /// </summary>
    void StartLevel(int type)
    {
        board.typeLevel = type;
        Engine.RunSeconds(3f);
    }

    /// <summary>
    /// Every tile gets its own face but the two given, which share one.
    /// </summary>
    void SetPair(int r1, int c1, int r2, int c2)
    {
        // The face r*col+c is unique for each cell because c stays below col. With col 10, cell
        // (2,3) gets 123 and cell (2,4) gets 124, until the chosen pair is reset to 0. A row of 0
        // matches no inner cell, which leaves a single tile with face 0.
        for (int r = 1; r < board.row - 1; r++)
            for (int c = 1; c < board.col - 1; c++)
            {
                board.listScipt[r, c].index = 100 + r * board.col + c;
                if ((r == r1 && c == c1) || (r == r2 && c == c2))
                    board.listScipt[r, c].index = 0;
                // SetMat runs after the index is set, so the tile's material shows the new face.
                board.listScipt[r, c].SetMat();
            }
    }

    void Click(int r, int c)
    {
        board.listPikachu[r, c].SendMessage("OnMouseDown");
    }

    bool IsLit(int r, int c)
    {
        // Selection shows as a positive _ValueSelect. Material.GetFloat returns 0 for a name that
        // was never set.
        return board.listScipt[r, c].mat.GetFloat("_ValueSelect") > 0f;
    }

    [Fact]
    public void LevelStartsFullAndOpensInputAfterTheEntrance()
    {
        // After one frame the game is Ingame but still blocks input, so this click lights nothing.
        Engine.RunSeconds(Engine.frameLength);
        Assert.Equal(MainState.State.Ingame, MainState.GetState);
        Assert.False(MainState.allowButton);
        Click(1, 1);
        Assert.False(IsLit(1, 1));

        Engine.RunSeconds(3f);
        Assert.True(MainState.allowButton);
        for (int r = 1; r < board.row - 1; r++)
            for (int c = 1; c < board.col - 1; c++)
            {
                Assert.True(board.map[r, c]);
                Assert.True(board.listPikachu[r, c].activeSelf);
            }
        // The border cell is empty, unlike every inner cell.
        Assert.False(board.map[0, 0]);
        Click(1, 1);
        Assert.True(IsLit(1, 1));
    }

    [Fact]
    public void PairWithTheSameFaceBurstsAndClears()
    {
        StartLevel(1);
        SetPair(2, 3, 2, 4);
        // This neighbour's position is kept so the test can show that rule 1 moves no other tile
        // after the clear.
        Vector3 other = board.listPikachu[2, 5].transform.localPosition;

        Click(2, 3);
        Assert.True(IsLit(2, 3));
        Click(2, 4);
        // One second is long enough for both bursts to finish; the two boom objects end up back in
        // the pool, inactive.
        Engine.RunSeconds(1f);

        Assert.False(board.map[2, 3]);
        Assert.False(board.map[2, 4]);
        Assert.False(board.listPikachu[2, 3].activeSelf);
        Assert.False(board.listPikachu[2, 4].activeSelf);
        Assert.Equal(2, main.boomControl.listBoom.Count);
        Assert.All(main.boomControl.listBoom, boom => Assert.False(boom.activeSelf));
        Assert.Equal(other, board.listPikachu[2, 5].transform.localPosition);
    }

    [Theory]
    [InlineData(false, 1, 1, 1, 2)]
    [InlineData(true, 2, 2, 4, 4)]
    public void WrongPickClearsNothingAndGoesDark(bool sameFace, int r1, int c1, int r2, int c2)
    {
        StartLevel(1);
        // In the false case r1 becomes 0, so the two tiles are neighbours with different faces. In
        // the true case the faces match, but on a full board no path joins (2,2) and (4,4).
        SetPair(sameFace ? r1 : 0, c1, r2, c2);

        Click(r1, c1);
        // A second click on the same tile drops the selection.
        Click(r1, c1);
        Assert.False(IsLit(r1, c1));
        Click(r1, c1);
        Click(r2, c2);
        Engine.RunSeconds(1f);

        Assert.True(board.map[r1, c1] && board.map[r2, c2]);
        Assert.True(board.listPikachu[r1, c1].activeSelf && board.listPikachu[r2, c2].activeSelf);
        Assert.False(IsLit(r1, c1) || IsLit(r2, c2));
        Assert.False(board.listScipt[r1, c1].isDie() || board.listScipt[r2, c2].isDie());
        // After a wrong pick the first tile is free again, and the second tile can be picked
        // fresh.
        Assert.Equal(Pikachu.state.free, board.listScipt[r1, c1].State);
        Click(r2, c2);
        Assert.True(IsLit(r2, c2));
    }

    /// <summary>
    /// The empty cells are given as "r,c r,c"; every other inner cell holds a tile.
    /// </summary>
    [Theory]
    [InlineData(3, 2, 3, 5, "3,3 3,4", true)]
    [InlineData(3, 2, 3, 5, "3,3", false)]
    [InlineData(2, 2, 4, 4, "2,3 2,4 3,4", true)]
    [InlineData(2, 2, 4, 5, "2,3 3,3 4,3 4,4", true)]
    [InlineData(2, 2, 4, 5, "2,3 3,3 3,4 4,4", false)]
    [InlineData(1, 2, 1, 5, "", true)]
    [InlineData(3, 1, 5, 1, "", true)]
    [InlineData(2, 2, 4, 4, "", false)]
    public void CheckpairOnlyFindsLinesOfAtMostTwoTurns(int r1, int c1, int r2, int c2, string empty, bool joined)
    {
        StartLevel(1);
        // Only map is cleared, so these cells count as empty for the path search while their tiles
        // stay in place.
        foreach (string cell in empty.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
            board.map[int.Parse(cell.Split(',')[0]), int.Parse(cell.Split(',')[1])] = false;

        // A non-null result means a path was found. (1,2) to (1,5) and (3,1) to (5,1) join through
        // the empty border even when no inner cell is empty.
        Assert.Equal(joined, board.CheckpairOnly(new Vec2(r1, c1), new Vec2(r2, c2)) != null);
    }

    /// <summary>
    /// After the clear the given cells are empty, every other tile has slid onto its cell, and the
    /// tiles keep their order along the rule's rows or columns.
    /// </summary>
    [Theory]
    [InlineData(2, 1, 3, 2, 3, "1,8 2,8")]
    [InlineData(3, 1, 3, 2, 3, "1,1 2,1")]
    [InlineData(4, 3, 1, 3, 2, "6,1 6,2")]
    [InlineData(5, 3, 1, 3, 2, "1,1 1,2")]
    [InlineData(6, 1, 1, 1, 2, "3,1 3,2")]
    [InlineData(7, 1, 1, 2, 1, "1,4 2,4")]
    public void RuleSlidesTheRestAfterAClear(int type, int r1, int c1, int r2, int c2, string empty)
    {
        StartLevel(type);
        SetPair(r1, c1, r2, c2);

        Click(r1, c1);
        Click(r2, c2);
        Engine.RunSeconds(1.5f);

        // Rules 2, 3 and 7 slide tiles along rows, and the other rules slide them along columns.
        // With rule 2 the pair (1,3),(2,3) is cleared, so rows 1 and 2 close up and leave their
        // last cells, (1,8) and (2,8), empty.
        bool byRow = type == 2 || type == 3 || type == 7;
        for (int r = 1; r < board.row - 1; r++)
            for (int c = 1; c < board.col - 1; c++)
            {
                // The padding with spaces matches whole entries only; without it "1,1" would also
                // match inside "1,12".
                bool isEmpty = (" " + empty + " ").Contains(" " + r + "," + c + " ");
                Assert.Equal(!isEmpty, board.map[r, c]);
                Assert.Equal(!isEmpty, board.listPikachu[r, c].activeSelf);
                if (isEmpty)
                    continue;
                Pikachu tile = board.listScipt[r, c];
                Assert.Equal(r, tile.row);
                Assert.Equal(c, tile.col);
                // Only x and z are compared, each to 4 decimal places.
                Assert.Equal(board.POS[r, c].x, tile.transform.localPosition.x, 4);
                Assert.Equal(board.POS[r, c].z, tile.transform.localPosition.z, 4);
                // Because SetPair made faces grow along rows and columns, rising indices from one
                // tile to the next prove the order survived the slide. A null or dead neighbour is
                // skipped.
                Pikachu before = byRow ? board.listScipt[r, c - 1] : board.listScipt[r - 1, c];
                if (before != null && !before.isDie())
                    Assert.True(before.index < tile.index);
            }
    }

    /// <summary>
    /// The stored style steps on with each board; past 6 the board plays style 6 and the counter
    /// starts again at 0.
    /// </summary>
    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 2)]
    [InlineData(2, 3)]
    [InlineData(3, 4)]
    [InlineData(4, 5)]
    [InlineData(5, 6)]
    [InlineData(6, 7)]
    [InlineData(7, 0)]
    public void EntranceStyleStepsOnAndEndsWithTilesOnTheirCells(int stored, int next)
    {
        // One frame after the level starts, the stored style has stepped on by one; a stored 7
        // comes back as 0.
        Settings.SetTypeMove(stored);
        Engine.RunSeconds(Engine.frameLength);
        Assert.Equal(next, Settings.GetTypeMove);

        Engine.RunSeconds(3f);
        Assert.True(MainState.allowButton);
        for (int r = 1; r < board.row - 1; r++)
            for (int c = 1; c < board.col - 1; c++)
            {
                Transform tile = board.listPikachu[r, c].transform;
                Assert.Equal(board.POS[r, c], tile.localPosition);
                // Once the entrance is over, each tile has to be at its POS cell and back at the
                // normal scale.
                Assert.Equal(new Vector3(GameDefine.pikachuNormalScale, GameDefine.pikachuNormalScale, GameDefine.pikachuYScale), tile.localScale);
            }
    }
}
