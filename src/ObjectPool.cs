/*
 * Keeps inactive copies of prefabs for reuse, matched by object name. Start fills each prefab's
 * list. GetObjectForType hands out the first pooled copy, activated and sent Restart, or creates a
 * new instance unless onlyPooled is set. PoolObject deactivates a matching object and puts it back
 * under this object, and destroys objects that match no prefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {
    public static ObjectPool instance;
    public GameObject[] objectPrefabs;
    /// <summary>
    /// Entry i belongs to objectPrefabs[i].
    /// </summary>
    public List<GameObject>[] pooledObjects;
    public int[] amountToBuffer;
    public int defaultBufferAmount = 3;

    protected GameObject containerObject;

    // Use this for initialization
    void Start()
    {
        instance = this;
        containerObject = this.gameObject;

        pooledObjects = new List<GameObject>[objectPrefabs.Length];

        int i = 0;
        foreach (GameObject prefab in objectPrefabs)
        {
            pooledObjects[i] = new List<GameObject>();

            int bufferAmount;

            // With 3 prefabs and amountToBuffer {5}, the buffers hold 5, 3 and 3 copies.
            if (i < amountToBuffer.Length) bufferAmount = amountToBuffer[i];
            else bufferAmount = defaultBufferAmount;

            for (int n = 0; n < bufferAmount; n++)
            {
                GameObject newObj = Instantiate(prefab) as GameObject;
                // Instantiate adds a "(Clone)" suffix to the name. Without this rename, PoolObject
                // would find no match and destroy the object.
                newObj.name = prefab.name;
                PoolObject(newObj);
            }
            
            i++;
        }
    }

    public GameObject GetObjectForType(string objectType, bool onlyPooled)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            GameObject prefab = objectPrefabs[i];
            if (prefab.name == objectType)
            {
                if (pooledObjects[i].Count > 0)
                {
                    GameObject pooledObject = pooledObjects[i][0];
                    pooledObjects[i].RemoveAt(0);
                    pooledObject.SetActive(true);
                    pooledObject.SendMessage("Restart", SendMessageOptions.DontRequireReceiver);
                    return pooledObject;
                }
                else if (onlyPooled == false)
                {
                    GameObject newObj = Instantiate(objectPrefabs[i]) as GameObject;
                    newObj.name = objectPrefabs[i].name;
                    return newObj;
                }
                // The first prefab whose name matches ends the search. Null is returned for an
                // unknown name, or for an empty pool when onlyPooled is set.
                break;
            }
        }
        return null;
    }

    public void PoolObject(GameObject obj) 
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            // A failing comparison is logged and the loop moves on to the next prefab.
            try{
                if (objectPrefabs[i].name == obj.name)
                {
                    obj.SetActive(false);
                    obj.transform.parent = containerObject.transform;
                    pooledObjects[i].Add(obj);
                    return;
                }
            }catch {
                Debug.Log("Error");
            }
        }
        
        Destroy(obj);
    }
}
