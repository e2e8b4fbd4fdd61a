using UnityEngine;
using System.Collections;

/// <summary>
/// Tweens started with StartCoroutine: from where the object stands to the target over the
/// duration, ending exactly on the target.
/// </summary>
public static class EffectControl
{
    public delegate void Callback0();

    public static IEnumerator MoveLocal(GameObject obj, Vector3 to, float duration)
    {
        Vector3 from = obj.transform.localPosition;
        float elapsed = 0f;
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            obj.transform.localPosition = Vector3.Lerp(from, to, elapsed / duration);
            yield return null;
        }
        obj.transform.localPosition = to;
    }

    public static IEnumerator Scale(Transform trans, Vector3 to, float duration, Callback0 fn = null)
    {
        Vector3 from = trans.localScale;
        float elapsed = 0f;
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            trans.localScale = Vector3.Lerp(from, to, elapsed / duration);
            yield return null;
        }
        trans.localScale = to;
        if (fn != null)
            fn();
    }
}
