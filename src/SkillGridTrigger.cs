using UnityEngine;

public class SkillGridTrigger : MonoBehaviour {
	/// <summary>
	/// Set on first player entry and never cleared, so the grid unlock happens only once per
	/// instance.
	/// </summary>
	private bool TriggeredAlready;
	public  int	LvToUpgradeTo = 0;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void	OnTriggerEnter(Collider c)
	{

		// Only an object named exactly "Player" counts; other colliders are ignored.
		if (c.gameObject.name == "Player") {
			if(! TriggeredAlready)
			{
				TriggeredAlready = true;
				SkillUI.instance.ShowFlashInUpgrade = true;
				GridUnlock.Instance.LvUpSkillGrid(LvToUpgradeTo);
			}
		}
	}
}
