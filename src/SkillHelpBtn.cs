/*
 * A button for one skeleton that opens that skeleton's skill help through SkillHelp.instance, and
 * lets other code turn its click collider on or off.
 */
using UnityEngine;

public class SkillHelpBtn : MonoBehaviour {
    Skeleton ParentSkele;
    BoxCollider BoxColl;

	private void Start () {
        ParentSkele = DebugUtils.FindParent(transform).GetComponent<Skeleton>();
        DebugUtils.Assert(ParentSkele != null, "Cannot get Skeleton component");
        BoxColl = transform.GetComponent<BoxCollider>();
        DebugUtils.Assert(BoxColl != null, "Cannot find BoxCollider");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void BtnOnClick()
    {
        // SkeletonID is passed as the skill ID, so IDs 0 to 3 select a skill panel.
        SkillHelp.instance.ShowHelpFor(ParentSkele.SkeletonID);
    }

    public void EnableCollision(bool enable)
    {
        BoxColl.enabled = enable;
    }
}
