/*
 * Builds a 10×10×10 grid of Prefab copies at half-unit spacing, naming each "Block_" plus i + 10k
 * + 100l, so cells get distinct numbers 0 to 999.
 */
using UnityEngine;

public class DDBFormerScript : MonoBehaviour {

	public GameObject Prefab;
	int CubeSize = 10; 
	// Use this for initialization
	void Start () {
		for(int i = 0; i < CubeSize; ++i)
		{
			for(int k = 0; k < CubeSize; ++k)
			{
				for(int l = 0; l < CubeSize; ++l)
				{
					GameObject prefabInstance = Instantiate(Prefab,new Vector3(0.5f * i - 2.5f, 0.5f * k, 0.5f * l - 2.5f), Quaternion.identity) as GameObject;
					prefabInstance.name = ("Block_" + (i + k * 10 + l * 100));

				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
