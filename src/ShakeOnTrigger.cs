/*
 * Keeps one ongoing camera shake that starts faded out, fades in over one second when a
 * Player-tagged collider enters this trigger, and fades out over three on exit.
 */
using UnityEngine;
using EZCameraShake;

public class ShakeOnTrigger : MonoBehaviour
{
    CameraShakeInstance _shakeInstance;

    // Use this for initialization
    void Start ()
    {
        _shakeInstance = CameraShaker.Instance.StartShake(2f, 15f, 2f);
        _shakeInstance.StartFadeOut(0);
    }

    void OnTriggerEnter(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            _shakeInstance.StartFadeIn(1);
        }
    }

    void OnTriggerExit(Collider c)
    {
        if (c.CompareTag("Player"))
        {
            _shakeInstance.StartFadeOut(3);
        }
    }
}
