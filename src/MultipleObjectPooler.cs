using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes amount inactive copies of each prefab at Awake; a copy's type is its prefab's name.
/// </summary>
public class MultipleObjectPooler : MonoBehaviour
{
    public GameObject[] prefabs;
    public int amount = 20;

    Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    void Awake()
    {
        foreach (var prefab in prefabs)
        {
            var copies = new List<GameObject>();
            for (int i = 0; i < amount; i++)
            {
                var go = Instantiate(prefab, transform.position, Quaternion.identity);
                go.SetActive(false);
                go.transform.SetParent(transform);
                copies.Add(go);
            }
            pool[prefab.name] = copies;
        }
    }

    /// <summary>
    /// An inactive copy of that type, or null when none is free.
    /// </summary>
    public GameObject GetPooledGameObjectOfType(string type)
    {
        List<GameObject> copies;
        if (pool.TryGetValue(type, out copies))
        {
            foreach (var go in copies)
            {
                if (!go.activeSelf)
                {
                    return go;
                }
            }
        }
        return null;
    }
}
