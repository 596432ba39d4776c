/*
 * Shows one skill's icon tile under a parent Skeleton. Start finds the two door sprites, the icon
 * sprite and the label among its direct children, then loads the icon and label names from the
 * skeleton. Each frame, the doors and icon take their fill amounts from DoorITweenMaster.instance.
 * The label is tinted with SkillUI's selected colour only while SkillHelp's Active_Skill equals
 * this skeleton's ID.
 */
using UnityEngine;

public class SkillIcon : MonoBehaviour {

    UISprite LeftDoor;
    UISprite RightDoor;
    UISprite Icon;
    UILabel Label;
    Skeleton ParentSkeleton;

	private void Start () {

        Transform LeftDoorTransform  = transform.FindChild("SkillLeftDoor");
        DebugUtils.Assert(LeftDoorTransform != null, " Cant find child SkillLeftDoor ");
        LeftDoor = LeftDoorTransform.GetComponent<UISprite>();
        DebugUtils.Assert(LeftDoor != null, " Cant find UISprite component ");

        Transform RightDoorTransform = transform.FindChild("SkillRightDoor");
        DebugUtils.Assert(RightDoorTransform != null, " Cant find child SkillRightDoor ");
        RightDoor = RightDoorTransform.GetComponent<UISprite>();
        DebugUtils.Assert(RightDoor != null, " Cant find UISprite component ");

        Transform IconTransform = transform.FindChild("SkillIcon");
        DebugUtils.Assert(IconTransform != null, " Cant find child SkillIcon ");
        Icon = IconTransform.GetComponent<UISprite>();
        DebugUtils.Assert(Icon != null, " Cant find UISprite component ");

        Transform LabelTransform = transform.FindChild("SkillLabel");
        DebugUtils.Assert(LabelTransform != null, " Cant find child SkillLabel ");
        Label = LabelTransform.GetComponent<UILabel>();
        DebugUtils.Assert(Label != null, " Cant find UILabel component ");

        Transform parent = transform.parent;
        DebugUtils.Assert(parent != null, "Cannot find parent");
        ParentSkeleton = parent.GetComponent<Skeleton>();
        DebugUtils.Assert(ParentSkeleton != null, "Cannot find parent skeleton");

        SetIconImg(ParentSkeleton.SkillIconName, ParentSkeleton.SkillLabelName);
 
	}
	
	// Update is called once per frame
	private void Update () {
        // Both doors share one fill value, read fresh every frame rather than cached.
        RightDoor.fillAmount = LeftDoor.fillAmount = DoorITweenMaster.instance.GetSkillGridDoorFillValue();
        Icon.fillAmount =  DoorITweenMaster.instance.GetIconFillValue();

        // Reads SkillHelp.instance each frame, so the tint follows every ShowHelpFor call without
        // any notification.
        Color iconColor = (SkillHelp.instance.Active_Skill == ParentSkeleton.SkeletonID) ? SkillUI.instance.SkillSelectedColor : SkillUI.instance.SkillDeSelectedColor;
        Label.color = iconColor;
	}

    /// <summary>
    /// Icon and Label are assigned in Start, so calling this before Start has run finds them null.
    /// </summary>
    public void SetIconImg(string iconName, string labelName)
    {
        Icon.spriteName = iconName;
        Label.text = labelName;
    }
}
