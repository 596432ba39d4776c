using UnityEngine;

/// <summary>
/// Phase1 and Phase2 are called by name through BroadcastMessage when HP drops and swap in the
/// damaged materials.
/// </summary>
public class CrystalGreenAScript : MonoBehaviour {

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
            Globals.instance.GetComponent<CrystalTexturesScript>().GreenTexture1A;
    }

    private void Phase2()
    {
        GetComponent<MeshRenderer>().material = 
            Globals.instance.GetComponent<CrystalTexturesScript>().GreenTexture2A;
    }

}
