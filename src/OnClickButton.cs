/*
 * Turns a mouse click on the object into a call of the subclass's ClickedButton.
 */
using UnityEngine;

public abstract class OnClickButton : MonoBehaviour
{
    public abstract void ClickedButton();

    void OnMouseDown()
    {
        ClickedButton();
    }
}
