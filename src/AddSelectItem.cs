/*
 * Builds a table of row*col copies of the item prefab parented to this object and keeps each
 * copy's ItemUnit in listUnit, numbered from 1 in creation order.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddSelectItem : MonoBehaviour
{

    public GameObject item;
    public int row;
    public int col;
    public float height;
    public GridLayoutGroup grid;
    public RectTransform rec;
    public ItemUnit[] listUnit;
    int count;

    public void CreateTable()
    {
        listUnit = new ItemUnit[row * col];
        count = 0;

        for (int a = 0; a < col; a++)
        {
            for (int b = 0; b < row; b++)
            {
                AddItem();
            }
        }
    }

    void AddItem()
    {
        GameObject tmp = (GameObject)Instantiate(item);
        tmp.transform.SetParent(this.transform);
        tmp.transform.localScale = Vector3.one;
        // Each copy needs a child at index 0 with ItemUnit; the third copy lands at listUnit[2]
        // with index 3.
        listUnit[count] = tmp.transform.GetChild(0).GetComponent<ItemUnit>();
        listUnit[count].index = (count + 1);
        count++;
    }
}
