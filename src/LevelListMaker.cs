/*
 * Instantiates the item prefab count times under parent and returns the new objects in the order
 * they were made; a count of zero or below gives an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelListMaker : MonoBehaviour
{
    public GameObject itemPrefab;
    public Transform parent;

    /// <summary>
    /// Makes count items from itemPrefab under parent.
    /// </summary>
    public List<GameObject> MakeList(int count)
    {
        List<GameObject> items = new List<GameObject>();
        for (int i = 0; i < count; i++)
        {
            GameObject item = Instantiate(itemPrefab);
            item.transform.SetParent(parent);
            items.Add(item);
        }
        return items;
    }
}
