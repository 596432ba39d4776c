using UnityEngine;

/// <summary>
/// The laser a battery controls: TurnOff hides it and lets the player through, TurnOn brings it
/// back.
/// </summary>
public class BatteryControl : MonoBehaviour
{
    public void TurnOn()
    {
        SetLaser(true);
    }

    public void TurnOff()
    {
        SetLaser(false);
    }

    private void SetLaser(bool on)
    {
        collider.enabled = on;
        renderer.enabled = on;
    }
}
