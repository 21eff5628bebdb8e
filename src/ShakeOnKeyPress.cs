using UnityEngine;
using EZCameraShake;

/// <summary>
/// Fires a one-off shake when left shift is pressed.
/// </summary>
public class ShakeOnKeyPress : MonoBehaviour
{
    // Settings for the shake you want to send
    // Note that the default values it comes with can give you a good starting point if you're new.
    // Try not to leave them totally at default for your game, though, or the player will notice.
    public float Magnitude = 2f;
    public float Roughness = 10f;
    public float FadeOutTime = 5f;

    // Update is called once per frame
    void Update()
    {
        // For testing on the PC
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            // Zero fade-in, so the shake starts at full strength and fades over FadeOutTime
            // seconds.
            CameraShaker.Instance.ShakeOnce(Magnitude, Roughness, 0f, FadeOutTime);
        }
    }
}
