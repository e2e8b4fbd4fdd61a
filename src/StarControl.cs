/*
 * Shows the star by growing it from zero to full size over 0.8 seconds. Hiding just deactivates
 * it.
 */
using UnityEngine;

public class StarControl : MonoBehaviour
{
    public GameObject starObj;
    public void SetActive(bool isActive)
    {
        starObj.SetActive(isActive);
        if (isActive)
        {
            starObj.transform.localScale = Vector3.zero;
            ScaleIn();
        }
    }

    private void ScaleIn()
    {
        StartCoroutine(EffectControl.Scale(starObj.transform, Vector3.one, 0.8f, null));
    }
}
