/*
 * Pressing Tab while the skill UI shows the inventory flips between grid and combine-gem mode: it
 * sends OnClick to the opposite mode's button, then switches to the matching tab.
 */
using UnityEngine;

public class ChangeTabByKeypress : MonoBehaviour {

    public GameObject GridModeBtn;
    public GameObject CombineModeBtn;

    void Start () {

	}

	void Update () {
        if (Input.GetKeyDown(KeyCode.Tab) && SkillUI.instance.ShowInventory) {
            if (InventorySystem.instance.InvMode == InventorySystem.InventoryModes.GridMode) {
                // SendMessage with default options logs an error if no component on the button has
                // an OnClick method.
                CombineModeBtn.SendMessage("OnClick");
                InventorySystem.instance.ChangeSkillUITab(InventorySystem.SkillUITabs.CombineGemTab);
            }
            else {
                GridModeBtn.SendMessage("OnClick");
                InventorySystem.instance.ChangeSkillUITab(InventorySystem.SkillUITabs.SetGemTab);
            }
        }
	}
}
