/*
 * OnClickButton subclass whose ClickedButton override does nothing.
 */
using UnityEngine;

public class Button : OnClickButton
{
    public override void ClickedButton()
    {
    }
}
