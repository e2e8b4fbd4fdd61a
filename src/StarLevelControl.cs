/*
 * Toggles the star child. Showing it also activates this object when inactive; hiding leaves this
 * object active.
 */
using UnityEngine;

public class StarLevelControl : MonoBehaviour
{
    public GameObject starObj;
    public void SetActive(bool isActive)
    {
        starObj.SetActive(isActive);
        if (isActive)
        if (!gameObject.activeSelf)
        {
            SetActiveObj(true);
        }
    }

    public void SetActiveObj(bool isActive)
    {
        gameObject.SetActive(isActive);
    }
}
