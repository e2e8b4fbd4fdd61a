/*
 * Spins the object about its own Y axis at speed degrees per second. With randomDirect set, the
 * direction is re-rolled at random on each enable.
 */
using UnityEngine;

public class RotateY : MonoBehaviour
{
    public float speed;
    public bool randomDirect;
    
    private int rotateRight = 1;
    private void OnEnable()
    {
        if (randomDirect)
        {
            if (Random.value > 0.5f)
                rotateRight = -1;
            else
                rotateRight = 1;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // The minus sign means a positive speed with rotateRight 1 turns toward negative Y.
        transform.Rotate(new Vector3(0f, -speed * rotateRight * Time.deltaTime, 0f), Space.Self);
    }
}
