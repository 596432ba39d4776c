using UnityEngine;

public class DeathRespawn : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }
    
    // Update is called once per frame
    void Update()
    {

    }
    
    /// <summary>
    /// The death-screen button: hides the stay message, respawns the player, hides the cursor and
    /// clears all status icons.
    /// </summary>
    void OnClick()
    {
        FlashInMsg.Instance.FlashOutStayMessage();
        Globals.RespawnPlayer();
        Screen.showCursor = false;
        Globals.StopDeathScreens = false;
        StatusEffectUpdater.Instance.UpdateStatusEffects(FlashInMsg.MessageContent.None);
    }
}
