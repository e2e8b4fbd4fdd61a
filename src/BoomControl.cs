/*
 * Hands out burst effects from a free list: it reuses an idle one when any is waiting and builds a
 * new one only when none is. GamePlaying takes one effect for each vanished tile and starts it at
 * the tile's position with the tile's texture. SetBoom switches an effect off and queues it for
 * reuse.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The pool of burst effects; a free effect waits inactive until it is handed out again.
/// </summary>
public class BoomControl : MonoBehaviour
{
    public List<GameObject> listBoom = new List<GameObject>();

    public OrangeMest GetBoom()
    {
        GameObject boom;
        if (listBoom.Count > 0)
        {
            // Taking from the front while SetBoom adds at the back reuses the effect that has been
            // idle longest.
            boom = listBoom[0];
            listBoom.RemoveAt(0);
            boom.SetActive(true);
        }
        else
            boom = CreateBoom();
        return boom.GetComponent<OrangeMest>();
    }

    public void SetBoom(GameObject boom)
    {
        boom.SetActive(false);
        listBoom.Add(boom);
    }

    GameObject CreateBoom()
    {
        GameObject boom = new GameObject("Boom");
        boom.transform.SetParent(transform);
        OrangeMest script = boom.AddComponent<OrangeMest>();
        script.listTrans = new Transform[9];
        script.listRender = new Renderer[9];
        // Each new effect gets nine child pieces, and each piece has its own new material, so
        // giving one piece a texture never changes another effect's pieces.
        for (int i = 0; i < 9; i++)
        {
            GameObject piece = new GameObject("Piece");
            piece.transform.SetParent(boom.transform);
            script.listTrans[i] = piece.transform;
            script.listRender[i] = piece.AddComponent<MeshRenderer>();
            script.listRender[i].material = new Material(Shader.Find("Unlit/Texture"));
        }
        script.unit = 0.15f;
        script.duration = 0.5f;
        script.speedRange = 2f;
        script.JumpHeightMin = 0.5f;
        script.jumpHeightMax = 1f;
        script.JumpTimeMin = 0.3f;
        script.JumpTimeMax = 0.5f;
        script.yBoom = 1f;
        return boom;
    }
}
