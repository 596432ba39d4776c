/*
 * Copies SkillUI's panel alpha onto this panel every frame so both fade together; SkillUI.instance
 * must exist before the first Update.
 */
using UnityEngine;

public class SkillUIPanel_AlphaFollower : MonoBehaviour {
		
	public UIPanel MyUIPanel;
	
	private void Start ()
	{
		MyUIPanel = transform.GetComponent<UIPanel>();
		DebugUtils.Assert( MyUIPanel != null, " UIPanel");
	}
	
	private void Update ()
	{
		MyUIPanel.alpha = SkillUI.instance.ParentUIPanel.alpha;
	}
}
