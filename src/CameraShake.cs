using UnityEngine;

/// <summary>
/// Receives PlayShake (sent by BossAnimHandler.shakeMain): for shakeDuration seconds the camera stands
/// each frame at a random offset of at most shakeAmount from where it would otherwise stand. Add it
/// after lockCamX or Camerafollow, so that its LateUpdate comes last.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public float shakeDuration = 0.5f;
    public float shakeAmount = 0.3f;
    private float shakeLeft;
    private Vector3 offset;

    public void PlayShake()
    {
        shakeLeft = shakeDuration;
    }

    // Update is called once per frame
    void Update()
    {
        // Back to the unshaken position before the other scripts move the camera.
        transform.position -= offset;
        offset = Vector3.zero;
    }

    void LateUpdate()
    {
        if (shakeLeft > 0)
        {
            shakeLeft -= Time.deltaTime;
            offset = Random.onUnitSphere * shakeAmount;
            transform.position += offset;
        }
    }
}
