/*
 * Animates three panels: a skill grid door, an inventory cover and a skills cover. Each is a float
 * that runs from 0 (open) to 1 (closed). A Close or Open call starts a named iTween value tween
 * from the current float toward its target. iTween then hands each step's value to the matching
 * ITweenUpdate method, which stores it in the public field. Other code reads the values through
 * the Get methods, and GetIconFillValue rescales the top part of the skill grid door range.
 */
using UnityEngine;

public class DoorITweenMaster : MonoBehaviour 
{
	//Singleton Design Pattern
	public static DoorITweenMaster instance = null;


	private const float SkillGridDoorOpenState = 0.0f;
	private const float SkillGridDoorCloseState = 1.0f;
	/// <summary>
	/// Written on each tween step by ITweenUpdateSkillGridDoorFloatState and read by the getters
	/// and the tween-time calculations.
	/// </summary>
	public float SkillGridDoorFloatState = 0;
	/// <summary>
	/// True from a Close call until the next Open call. It gates both methods, so repeated calls in
	/// one direction do not restart the tween. It starts false, so an Open before any Close does
	/// nothing.
	/// </summary>
	private bool SkillGridDoorIsClosing = false;
	private iTween.EaseType SkillGridDoorEaseCurve = iTween.EaseType.easeOutQuad;
	/// <summary>
	/// iTween calls this method by name on the onupdate target, so the string must match the method
	/// name exactly. After a rename the float would stop changing, with no compile error.
	/// </summary>
	private string SkillGridDoorStateUpdateFunctionName = "ITweenUpdateSkillGridDoorFloatState";
	/// <summary>
	/// Used both to start the tween and to stop it with StopByName, so one panel's tween can be
	/// cancelled without touching the other two.
	/// </summary>
	private string SkillGridDoorCodeName = "SkillGrid";
	
	private const float InventoryCoverOpenState = 0.0f;
	private const float InventoryCoverCloseState = 1.0f;
	public float InventoryCoverFloatState = 0;
	private bool InventoryCoverIsClosing = false;
	private iTween.EaseType InventoryCoverEaseCurve = iTween.EaseType.easeOutQuad;
	private string InventoryCoverStateUpdateFunctionName = "ITweenUpdateInventoryCoverFloatState";
	private string InventoryCoverCodeName = "InvCvr";

	private const float SkillsCoverOpenState = 0.0f;
	private const float SkillsCoverCloseState = 1.0f;
	public float SkillsCoverFloatState = 0;
	private bool SkillsCoverIsClosing = false;
	private iTween.EaseType SkillsCoverEaseCurve = iTween.EaseType.easeOutQuad;
	private string SkillsCoverStateUpdateFunctionName = "ITweenUpdateSkillsCoverFloatState";
	private string SkillsCoverCodeName = "SkillsCvrs";

	/// <summary>
	/// Seconds for a full move between 0 and 1. Partial moves get a proportional share.
	/// </summary>
	private float TimeToChangeState = 0.5f;
	private float MidPointState = 0.7f; //when to stop displaying icon/ show text


	void Start()
	{
		DebugUtils.Assert(instance == null, "Duplicate creation of DoorItweenMaster");
		instance = this;
	}

	void Update()
	{

	}

	void ITweenUpdateSkillGridDoorFloatState(float state)
	{
		SkillGridDoorFloatState = state;
	}

	void ITweenUpdateInventoryCoverFloatState(float state)
	{
		InventoryCoverFloatState = state;
	}


	void ITweenUpdateSkillsCoverFloatState(float state)
	{
		SkillsCoverFloatState = state;
	}

	public void CloseSkillGridDoor()
	{
		if (!SkillGridDoorIsClosing) {
			SkillGridDoorIsClosing = true;

			// Duration scales with the distance left, so reversing mid-way keeps the same speed.
			// From 0.4 the door takes (1 - 0.4) * 0.5 = 0.3 seconds to close.
			float tweenTime = (SkillGridDoorCloseState-SkillGridDoorFloatState)*TimeToChangeState;
			// Stops a still-running opening tween so two tweens do not fight over the float. The
			// new tween starts from wherever that one left off.
			iTween.StopByName(gameObject, SkillGridDoorCodeName);
			iTween.ValueTo(gameObject, iTween.Hash(
				"name", SkillGridDoorCodeName,
				"from", SkillGridDoorFloatState,
				"to", SkillGridDoorCloseState,
				"time", tweenTime,
				"onupdatetarget", gameObject,
				"onupdate", SkillGridDoorStateUpdateFunctionName,
				"easetype", SkillGridDoorEaseCurve
				));
		}
	}

	public void OpenSkillGridDoor()
	{
		if (SkillGridDoorIsClosing) {
			SkillGridDoorIsClosing = false;

			// Mirror of the close case: from 0.8 the door takes 0.8 * 0.5 = 0.4 seconds to reopen.
			float tweenTime = (SkillGridDoorFloatState-SkillGridDoorOpenState)*TimeToChangeState;
			iTween.StopByName(gameObject, SkillGridDoorCodeName);
			iTween.ValueTo(gameObject, iTween.Hash(
				"name", SkillGridDoorCodeName,
				"from", SkillGridDoorFloatState,
				"to", SkillGridDoorOpenState,
				"time", tweenTime,
				"onupdatetarget", gameObject,
				"onupdate", SkillGridDoorStateUpdateFunctionName,
				"easetype", SkillGridDoorEaseCurve
				));
		}
	}
	
	/// <summary>
	/// Same pattern as the skill grid door, with the inventory cover's own flag, float and tween
	/// name.
	/// </summary>
	public void CloseInventoryCoverDoor()
	{
		if (!InventoryCoverIsClosing) {
			InventoryCoverIsClosing = true;
			
			float tweenTime = (InventoryCoverCloseState-InventoryCoverFloatState)*TimeToChangeState;
			iTween.StopByName(gameObject, InventoryCoverCodeName);
			iTween.ValueTo(gameObject, iTween.Hash(
				"name", InventoryCoverCodeName,
				"from", InventoryCoverFloatState,
				"to", InventoryCoverCloseState,
				"time", tweenTime,
				"onupdatetarget", gameObject,
				"onupdate", InventoryCoverStateUpdateFunctionName,
				"easetype", InventoryCoverEaseCurve
				));
		}
	}
	
	public void OpenInventoryCoverDoor()
	{
		if (InventoryCoverIsClosing) {
			InventoryCoverIsClosing = false;
			
			float tweenTime = (InventoryCoverFloatState-InventoryCoverOpenState)*TimeToChangeState;
			iTween.StopByName(gameObject, InventoryCoverCodeName);
			iTween.ValueTo(gameObject, iTween.Hash(
				"name", InventoryCoverCodeName,
				"from", InventoryCoverFloatState,
				"to", InventoryCoverOpenState,
				"time", tweenTime,
				"onupdatetarget", gameObject,
				"onupdate", InventoryCoverStateUpdateFunctionName,
				"easetype", InventoryCoverEaseCurve
				));
		}
	}

	/// <summary>
	/// Same pattern again, for the skills cover.
	/// </summary>
	public void CloseSkillsCoverDoor()
	{
		if (!SkillsCoverIsClosing) {
			SkillsCoverIsClosing = true;
			
			float tweenTime = (SkillsCoverCloseState-SkillsCoverFloatState)*TimeToChangeState;
			iTween.StopByName(gameObject, SkillsCoverCodeName);
			iTween.ValueTo(gameObject, iTween.Hash(
				"name", SkillsCoverCodeName,
				"from", SkillsCoverFloatState,
				"to", SkillsCoverCloseState,
				"time", tweenTime,
				"onupdatetarget", gameObject,
				"onupdate", SkillsCoverStateUpdateFunctionName,
				"easetype", SkillsCoverEaseCurve
				));
		}
	}

	public void OpenSkillsCoverDoor()
	{
		if (SkillsCoverIsClosing) {
			SkillsCoverIsClosing = false;
			
			float tweenTime = (SkillsCoverFloatState-SkillsCoverOpenState)*TimeToChangeState;
			iTween.StopByName(gameObject, SkillsCoverCodeName);
			iTween.ValueTo(gameObject, iTween.Hash(
				"name", SkillsCoverCodeName,
				"from", SkillsCoverFloatState,
				"to", SkillsCoverOpenState,
				"time", tweenTime,
				"onupdatetarget", gameObject,
				"onupdate", SkillsCoverStateUpdateFunctionName,
				"easetype", SkillsCoverEaseCurve
				));
		}
	}

	public float GetSkillGridDoorFillValue()
	{
		return SkillGridDoorFloatState;
	}	

	public float GetInventoryCoverFillValue()
	{
		return InventoryCoverFloatState;
	}

	public float GetSkillsCoverFillValue()
	{
		return SkillsCoverFloatState;
	}

	/// <summary>
	/// Maps the door value from MidPointState..1 onto 0..1 and returns 0 below that range. At 0.85
	/// the result is (0.85 - 0.7) / 0.3 = 0.5, and anything at or under 0.7 gives 0.
	/// </summary>
	public float GetIconFillValue()
	{
		float value = SkillGridDoorFloatState-MidPointState;
		value = (value < 0.0f) ? 0.0f : value/(1.0f-MidPointState); 
		return value;
	}
}
