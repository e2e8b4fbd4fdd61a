using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the board: an empty border ring around numberRow - 2 by numberCol - 2 tiles, faces dealt
/// in pairs and shuffled. The tile prefab is missing, so each tile is made here.
/// </summary>
public class CubeCreater : MonoBehaviour
{
    #region PUBLIC
    public int numberRow = 8;
    public int numberCol = 10;
    public int numberFace = 12;
    public float size = 1f;
    public Vector3[,] listPost;
    public GameObject[,] listPikachu;
    #endregion

    /// <summary>
    /// x grows with the column and z falls as the row grows; y is the rest height.
    /// </summary>
    public void CreateBoard()
    {
        listPost = new Vector3[numberRow, numberCol];
        listPikachu = new GameObject[numberRow, numberCol];
        for (int r = 0; r < numberRow; r++)
            for (int c = 0; c < numberCol; c++)
                listPost[r, c] = new Vector3((c - (numberCol - 1) / 2f) * size, 0f, ((numberRow - 1) / 2f - r) * size);

        List<int> listFace = GetFaces((numberRow - 2) * (numberCol - 2));
        for (int r = 1; r < numberRow - 1; r++)
            for (int c = 1; c < numberCol - 1; c++)
            {
                listPikachu[r, c] = CreatePikachu(listFace[0], r, c);
                listFace.RemoveAt(0);
            }
    }

    List<int> GetFaces(int count)
    {
        List<int> listFace = new List<int>();
        for (int i = 0; i < count / 2; i++)
        {
            listFace.Add(i % numberFace);
            listFace.Add(i % numberFace);
        }
        for (int i = listFace.Count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            int tmp = listFace[i];
            listFace[i] = listFace[j];
            listFace[j] = tmp;
        }
        return listFace;
    }

    GameObject CreatePikachu(int face, int r, int c)
    {
        GameObject tile = new GameObject("Pikachu");
        tile.transform.SetParent(transform);
        GameObject faceObj = new GameObject("Face");
        faceObj.transform.SetParent(tile.transform);
        faceObj.AddComponent<MeshRenderer>();

        Pikachu script = tile.AddComponent<Pikachu>();
        script.speedMove = 8f;
        script.duration = 0.15f;
        script.waiterTimeToMve = 0.1f;
        script.matValue = 1f;
        script.index = face;
        script.SetFaceMat(new Material(Shader.Find("Unlit/Texture")));
        script.SetMat();
        script.SetValue(r, c);
        script.Reset();
        script.ChangePos(listPost[r, c]);
        tile.transform.localScale = new Vector3(GameDefine.pikachuNormalScale, GameDefine.pikachuNormalScale, GameDefine.pikachuYScale);
        return tile;
    }
}
