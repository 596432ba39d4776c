/*
 * Replaces this object's material with the yellow B stage 1 or stage 2 material when a Phase1 or
 * Phase2 message arrives, such as the ones ShakeOnCollide broadcasts as health falls.
 */
using UnityEngine;

public class CrystalYellowBScript : MonoBehaviour {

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
            Globals.instance.GetComponent<CrystalTexturesScript>().YellowTexture1B;
    }

    private void Phase2()
    {
        GetComponent<MeshRenderer>().material = 
            Globals.instance.GetComponent<CrystalTexturesScript>().YellowTexture2B;
    }

}
