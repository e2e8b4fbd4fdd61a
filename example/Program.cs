// Stand-in for the Unity player, which is not here: it makes the scene's one object, runs frames,
// draws the board as text in place of the renderer, and passes typed clicks on as the mouse would.
using UnityEngine;

public class Program
{
    /// <summary>
    /// The first argument is the level's rule type (1 to 7); each input line "R C" clicks a cell.
    /// </summary>
    static void Main(string[] args)
    {
        GameObject scene = new GameObject("MainObjControl");
        MainObjControl main = scene.AddComponent<MainObjControl>();
        int type;
        main.typeAction.typeLevel = args.Length > 0 && int.TryParse(args[0], out type) ? type : 1;
        Engine.RunSeconds(3f);
        Draw(main.typeAction);

        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            string[] parts = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            int r;
            int c;
            if (parts.Length != 2 || !int.TryParse(parts[0], out r) || !int.TryParse(parts[1], out c))
            {
                System.Console.WriteLine("cannot read \"" + line + "\": a click is a row and a column, as in \"2 3\"");
                continue;
            }
            System.Console.WriteLine("click " + r + " " + c);
            GameObject tile = GetTile(main.typeAction, r, c);
            if (tile != null)
                tile.SendMessage("OnMouseDown");
            Engine.RunSeconds(1f);
            Draw(main.typeAction);
        }
    }

    static GameObject GetTile(TypeAction board, int r, int c)
    {
        if (r < 0 || r >= board.row || c < 0 || c >= board.col)
            return null;
        GameObject tile = board.listPikachu[r, c];
        return tile != null && tile.activeSelf ? tile : null;
    }

    /// <summary>
    /// Each tile shows its face's letter, in brackets while lit; "." where no tile stands.
    /// </summary>
    static void Draw(TypeAction board)
    {
        string text = "   ";
        for (int c = 1; c < board.col - 1; c++)
            text += c.ToString().PadLeft(2) + " ";
        System.Console.WriteLine(text);
        for (int r = 1; r < board.row - 1; r++)
        {
            text = r.ToString().PadLeft(2) + " ";
            for (int c = 1; c < board.col - 1; c++)
            {
                GameObject tile = GetTile(board, r, c);
                if (tile == null)
                {
                    text += " . ";
                    continue;
                }
                Material mat = tile.transform.GetChild(0).GetComponent<Renderer>().material;
                char face = (char)('A' + int.Parse(mat.GetTexture("_MainTex").name));
                text += mat.GetFloat("_ValueSelect") > 0f ? "[" + face + "]" : " " + face + " ";
            }
            System.Console.WriteLine(text);
        }
    }
}
