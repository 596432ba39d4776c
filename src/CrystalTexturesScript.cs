/*
 * Holds the crystal materials assigned in the inspector. Each colour has A and B variants at
 * stages 0 to 2, and the crystal scripts' Phase1 and Phase2 fetch the stage 1 and stage 2
 * materials through Globals.instance.
 */
using UnityEngine;

public class CrystalTexturesScript : MonoBehaviour
{
    public Material YellowTexture0A;
    public Material YellowTexture1A;
    public Material YellowTexture2A;
    public Material YellowTexture0B;
    public Material YellowTexture1B;
    public Material YellowTexture2B;

    public Material GreyTexture0A;
    public Material GreyTexture1A;
    public Material GreyTexture2A;
    public Material GreyTexture0B;
    public Material GreyTexture1B;
    public Material GreyTexture2B;

    public Material GreenTexture0A;
    public Material GreenTexture1A;
    public Material GreenTexture2A;
    public Material GreenTexture0B;
    public Material GreenTexture1B;
    public Material GreenTexture2B;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
