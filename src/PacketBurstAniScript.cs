/*
 * Shows the packet burst ring around the player model. ActivateInner fades both child pieces to
 * 0.6 alpha and resets the idle timer. While idle, Update calls CloseInner every 0.5 seconds to
 * fade them out. pulsate passes on to PacketburstRotation on the "Packet Buster" child.
 */
using UnityEngine;

public class PacketBurstAniScript : MonoBehaviour 
{
	Transform InnerPiece;
	Transform InnerPiece2;
	GameObject packetBuster;
	float OfflineTiming;

	public static PacketBurstAniScript instance;

	void Start()
	{
		instance = this;
		
		InnerPiece = transform.FindChild("GameObject");
		InnerPiece2 = transform.FindChild("Packet Buster");
		// This is the same child as InnerPiece2, taken as a GameObject for the pulsate call.
		packetBuster = transform.FindChild("Packet Buster").gameObject;
		// Starts transparent, so the ring shows only after ActivateInner.
		iTween.FadeTo(gameObject, 0.0f, 0.001f);

	}

	public void pulsate()
	{
		packetBuster.GetComponent<PacketburstRotation>().pulsate();
	}
	void Update()
	{
		if (Globals.PlayerHasDied)
		{
			// After death the ring is parked far out of view and its timers stop.
			transform.position = new Vector3(-9999.0f, -9999.0f, 9999.0f);
			return;
		}


		OfflineTiming += Time.deltaTime;

		if (OfflineTiming > 0.5f)
		{
			OfflineTiming = 0.0f;
			CloseInner();	
		}
		
		gameObject.transform.position = Globals.PlayerObjectModel.position;


	}

	public void ActivateInner()
	{
		OfflineTiming = 0.0f;
		iTween.FadeTo(InnerPiece.gameObject, 0.6f, 0.25f);
		iTween.FadeTo(InnerPiece2.gameObject, 0.6f, 0.25f);
	}

	public void CloseInner()
	{
		iTween.FadeTo(InnerPiece.gameObject, 0.0f, 0.25f);
		iTween.FadeTo(InnerPiece2.gameObject, 0.0f, 0.25f);
	}
}
