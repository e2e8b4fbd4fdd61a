/*
 * Holds one board tile's grid cell, its selection state, and the shader values that highlight it.
 * Clicks are forwarded to typeAction.SetMapValue with row and col only while the tile is free or
 * selecting and the game is in play with buttons allowed. MovingToPos queues targets that one
 * StartMoveing coroutine replays in order. ChangePos cancels that queue and teleports the tile.
 * Reset must run before MovingToPos, since it creates the target list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Pikachu : MonoBehaviour
{
    #region PUBLIC
    public int index;
    public int row;
    public int col;
    public float durationColor;
    public float speedMove;
    public float duration;
    public float durationPressDown;
    public float toUp;
    public float toDown;
    public float toUpFind;
    public float waiterTimeToMve;
    public float targetDownY;
    public float matValue;
    #endregion
    bool alow = true;
    private IEnumerator coroutineMoving;
    private IEnumerator coroutineFlash;
    private IEnumerator coroutineMoveUp;
    private IEnumerator coroutineMoveDown;
    /// <summary>
    /// One queued move: a local destination and how long to take getting there.
    /// </summary>
    public struct InforTarget
    {
        public Vector3 to;
        public float durationMove;
    }

    private bool isMoveUp;
    private bool isMoveDown;
    private bool flashing;
    private bool isMoving;
    private List<InforTarget> listTarget;
    public Material mat;
    public state State;
    public enum state { free = 0, die = 1, selecting = 2 };

    public void Reset()
    {
        State = Pikachu.state.free;
        gameObject.SetActive(true);
        SetNullTarget();
        ResetMat();
        flashing = false;
        isMoving = false;
        isMoveUp = false;
        isMoveDown = false;
    }

    public void ResetMat()
    {
        if (mat != null)
        {
            mat.SetFloat("_ValueSelect", 0f);
            mat.SetFloat("_ValueFind", 0f);
        }
    }

    private void SetNullTarget()
    {
        listTarget = new List<InforTarget>();
    }

    /// <summary>
    /// Assigns the material to the first child's renderer, so the tile needs at least one child
    /// with a Renderer.
    /// </summary>
    public void SetFaceMat(Material myMat)
    {
        mat = myMat;
        transform.GetChild(0).GetComponent<Renderer>().material = mat;
    }

    public void SetMat()
    {
        MatControl.SetMat(mat, index);
    }

    public Texture GetTexture()
    {
        return mat.GetTexture("_MainTex");
    }

    public bool isDie()
    {
        if (State == state.die)
        {
            return true;
        }
        return false;
    }

    public void SetDie()
    {
        State = state.die;
    }

    public void SetFree()
    {
        State = state.free;
    }

    public void SetSelecting()
    {
        State = state.selecting;
    }
    /// <summary>
    /// Only swaps shader values; the two highlights exclude each other, with matValue going to the
    /// one chosen.
    /// </summary>
    public void MoveUp(bool isFind)
    {
        if (isFind)
        {
            mat.SetFloat("_ValueSelect", 0f);
            mat.SetFloat("_ValueFind", matValue);
        }
        else
        {
            mat.SetFloat("_ValueSelect", matValue);
            mat.SetFloat("_ValueFind", 0f);
        }
    }

    public void MoveDown()
    {
        ResetMat();
    }

    IEnumerator StartMoveUp(bool isFind)
    {
        isMoveUp = true;
        // A dead tile keeps its die state while it rises.
        if (State != state.die)
            State = state.selecting;
        float to;
        if (isFind)
            to = toUpFind;
        else
            to = toUp;
        float elapsed = 0f;
        while (elapsed <= duration)
        {
            transform.position = new Vector3(transform.position.x, Mathf.Lerp(targetDownY, to, elapsed / duration), transform.position.z);
            elapsed += Time.deltaTime;
            yield return null;
        }
        transform.position = new Vector3(transform.position.x, to, transform.position.z);
        isMoveUp = false;
    }

    IEnumerator StartMoveDown()
    {
        isMoveDown = true;
        float elapsed = 0f;
        Vector3 from = transform.position;
        while (elapsed <= duration)
        {
            transform.position = new Vector3(transform.position.x, Mathf.Lerp(from.y, toDown, elapsed / duration), transform.position.z);
            elapsed += Time.deltaTime;
            yield return null;
        }
        transform.position = new Vector3(transform.position.x, toDown, transform.position.z);
        State = state.free;
        isMoveDown = false;
    }

    /// <summary>
    /// Duration is distance over speedMove in float, so a distance of 3 at speed 6 takes 0.5s. A
    /// second call during a move only appends, and the running coroutine picks it up.
    /// </summary>
    public void MovingToPos(Vector3 to, int distance)
    {
        float time = distance / speedMove;
        InforTarget infor;
        infor.to = to;
        infor.durationMove = time;
        listTarget.Add(infor);
        if (!isMoving)
        {
            coroutineMoving = StartMoveing();
            StartCoroutine(coroutineMoving);

        }
    }

    IEnumerator StartMoveing()
    {
        isMoving = true;
        // The wait applies once per batch, not before each queued target.
        yield return new WaitForSeconds(waiterTimeToMve);
        while (listTarget.Count > 0)
        {
            InforTarget newInfor = listTarget[0];
            float elapsed = 0f;
            Vector3 from = transform.localPosition;
            // A zero or negative duration skips the interpolation, and the tile snaps straight to
            // the target.
            while (elapsed <= newInfor.durationMove && newInfor.durationMove > 0)
            {
                transform.localPosition = Vector3.Lerp(from, newInfor.to, elapsed / newInfor.durationMove);
                elapsed += Time.deltaTime;
                yield return null;
            }
            // The final snap keeps the current y, so only x and z are forced to the target.
            transform.localPosition = new Vector3(newInfor.to.x, transform.localPosition.y, newInfor.to.z);
            listTarget.RemoveAt(0);
        }
        isMoving = false;
    }
    public void ChangePos(Vector3 to)
    {
        // Clearing the queue as well as stopping the coroutine keeps stale targets from being
        // replayed by the next MovingToPos.
        if (coroutineMoving != null && isMoving)
        {
            SetNullTarget();
            StopCoroutine(coroutineMoving);
        }
        transform.localPosition = to;
        // Later lowering settles at this new height.
        toDown = to.y;
        isMoving = false;
    }

    public void OnMouseDown()
    {
        Press();
    }

    public void Press()
    {
        if (State == state.free || State == state.selecting)
        {
            if (MainState.GetState == MainState.State.Ingame && MainState.allowButton)
            {
                MainObjControl.Instant.typeAction.SetMapValue(gameObject, row, col);
            }
        }
    }

    public void SetValue(int r, int c)
    {
        row = r;
        col = c;
    }

    public Vec2 GetValue()
    {
        return new Vec2(row, col);
    }
}
