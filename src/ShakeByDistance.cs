using UnityEngine;
using EZCameraShake;

/// <summary>
/// Continuous shake whose strength grows as the player comes closer.
/// </summary>
public class ShakeByDistance : MonoBehaviour
{
    CameraShakeInstance _shakeInstance;

    public GameObject Player;
    public float Distance = 10f;

	// Use this for initialization
	void Start ()
    {
        // Started once at full settings; Update only scales its magnitude.
        _shakeInstance = CameraShaker.Instance.StartShake(2f, 14f, 0.0f);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Update our position, so it knows how close we are.
        // You could also do this through OnTriggerEnter/OnTriggerExit from the player.
        float distance = Vector3.Distance(Player.transform.position, transform.position);

        // Turn up the magnitude the closer we are.
        _shakeInstance.ScaleMagnitude = 1f - Mathf.Clamp01(distance / Distance);
    }


}
