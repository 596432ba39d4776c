using UnityEngine;
using System.Collections.Generic;

public class DBBCheckerScript : MonoBehaviour {

	public static List<string> IdsToSave = new List<string>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.H))
		{
			CheckOnce();
		}
	}

	void CheckOnce()
	{
		for(int i = 0; i < 10; ++i)
		{
			for(int k = 0; k < 10; ++k)
			{
				for(int l = 0; l < 10; ++l)
				{
					// Same formula as DDBFormerScript: i is ones, k tens, l hundreds, so i=3, k=2,
					// l=1 gives Block_123.
					string id = "Block_" + (i + k * 10 + l * 100);
					// GameObject.Find sees only active objects, so touched blocks are left shown
					// rather than found again once hidden, and blocks another checker already hid
					// this frame are skipped.
					GameObject block = GameObject.Find(id);
					if (block && !IdsToSave.Contains(id))
						block.SetActive(false);
				}
			}
		}
		print(IdsToSave.Count);
		for(int j = 0; j < IdsToSave.Count; ++j)
		{
			print(IdsToSave[j]);
			GameObject.Find(IdsToSave[j]).SetActive(true);
		}
	}

	void OnTriggerEnter()
	{
		print(gameObject.name);
		// Shared static list; a block is added again on every trigger entry.
		DBBCheckerScript.IdsToSave.Add(gameObject.name);
	}
}
