/*
 * A component that carries one integer index on its object.
 */
using UnityEngine;

public class ItemUnit : MonoBehaviour
{
    public int index;
}
