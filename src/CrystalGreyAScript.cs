using UnityEngine;

/// <summary>
/// Phase1 and Phase2 are called by name through BroadcastMessage as HP drops and swap the grey A
/// materials.
/// </summary>
public class CrystalGreyAScript : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void Phase1()
    {
        GetComponent<MeshRenderer>().material = 
            Globals.instance.GetComponent<CrystalTexturesScript>().GreyTexture1A;
    }

    private void Phase2()
    {
        GetComponent<MeshRenderer>().material = 
            Globals.instance.GetComponent<CrystalTexturesScript>().GreyTexture2A;
    }

}
