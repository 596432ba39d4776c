using UnityEngine;

/// <summary>
/// Has no behaviour of its own beyond the empty Unity callbacks.
/// </summary>
public class CrystalTextureChange : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
