using UnityEngine;
using System.Collections.Generic;

// Attached to the btn on the skill circle that shows more description of what the stat is
public class ShowHelpSkillCircleBtn : MonoBehaviour 
{
    public int SkillID;
    public SphereCollider MySphereCollider;
    public Transform CameraTrans;

    /// <summary>
    /// Extra depth from the camera added once in Start.
    /// </summary>
    float Distance = 0.4f;

	// Use this for initialization
	void Start () 
    {
        // Push the button further away from the camera and scale its collider to match
        float cur_dist = Mathf.Abs(CameraTrans.position.z - transform.position.z);
        float new_dist = cur_dist + Distance;
        Vector3 offset = transform.position - CameraTrans.position;
        // Ratio of new to old depth; scaling the whole offset keeps the button on the same line of
        // sight, e.g. depth 2 becomes 2.4 with a ratio of 1.2.
        float change_scale = new_dist / cur_dist;
        offset *= change_scale;
        transform.position = CameraTrans.position + offset;
        // Collider radius grows by the same ratio so its screen size stays matched to the
        // pushed-back button.
        MySphereCollider.radius *= change_scale;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void BtnOnRelease()
    {
        SkillHelp.instance.ShowHelpFor(SkillID);
    }

    public List<UIButtonColor> AllUIBtnColor = new List<UIButtonColor>();
    public void SetEnableForAll(bool b)
    {
        foreach (UIButtonColor color in AllUIBtnColor)
        {
            color.enabled = b;
        }
    }
}
