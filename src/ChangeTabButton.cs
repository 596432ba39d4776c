/*
 * On click, the close-inventory tab toggles the skill UI, and any other tab value switches the
 * inventory to that skill UI tab.
 */
using UnityEngine;

public class ChangeTabButton : MonoBehaviour {

    public InventorySystem.SkillUITabs TargetTab;

    void Start() {

    }

    void Update() {
    }

    void BtnOnClick() {
        if (TargetTab == InventorySystem.SkillUITabs.CloseInventory) {
            SkillUI.instance.ToggleSkillUI();
        }
        else {
            Globals.InventorySystem.ChangeSkillUITab(TargetTab);
        }
    }
}
