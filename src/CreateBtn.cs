/*
 * Calls GridCover.CreateNewMB on a button click, or on Space while this collider is enabled and
 * the inventory is in combine-gem mode.
 */
using UnityEngine;

public class CreateBtn : MonoBehaviour {

    public SkillGridCover GridCover;
    public BoxCollider MyCollider;

    void Start() {
        DebugUtils.Assert(GridCover != null, "Need assign GridCover");
    }

    void Update() {
        if (MyCollider.enabled && Input.GetKeyDown(KeyCode.Space) && InventorySystem.instance.InvMode == InventorySystem.InventoryModes.CombineGemMode) {
            GridCover.CreateNewMB();
        }   
    }

    void BtnOnClick() {
        GridCover.CreateNewMB();
    }
}
