/*
 * A shield effect that fades in, spins about y through its rigidbody, and stays one unit above its
 * target each frame. It deactivates itself once the target is no longer active in the hierarchy.
 */
using UnityEngine;

public class ShieldLogic : MonoBehaviour 
{
    float internalTimer;
    public float TimeForShieldLifetime = 5f;
    public GameObject target;
    private Vector3 offset = new Vector3(0f,1f,0f);
    void Start()
    {
        iTween.FadeFrom(this.gameObject, iTween.Hash("a", 0, "time", 0.5));
        this.rigidbody.angularVelocity = new Vector3(0f,2f,0f);
    }
    void Update()
    {
        transform.position = target.transform.position + offset;

        if(!target.activeInHierarchy)
        {

            gameObject.SetActive(false);
        }
    }
}
