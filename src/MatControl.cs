using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts the face of each kind on a tile's material. The face art is missing, so each kind has a
/// blank placeholder texture named by its index.
/// </summary>
public static class MatControl
{
    static Dictionary<int, Texture> listFace = new Dictionary<int, Texture>();

    public static void SetMat(Material mat, int index)
    {
        Texture face;
        if (!listFace.TryGetValue(index, out face))
        {
            face = new Texture2D(1, 1);
            face.name = index.ToString();
            listFace[index] = face;
        }
        mat.SetTexture("_MainTex", face);
    }
}
