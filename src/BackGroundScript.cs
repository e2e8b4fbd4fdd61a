/*
 * Shows or hides its own GameObject; Reset just forwards to SetActive.
 */
using UnityEngine;

public class BackGroundScript : MonoBehaviour
{

    public void Reset(bool isActive)
    {

        this.SetActive(isActive);

    }
    public void SetActive(bool isActive)
    {
        this.gameObject.SetActive(isActive);
    }
}
