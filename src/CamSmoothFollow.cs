using UnityEngine;

/// <summary>
/// On the main camera: keeps the camera distance behind and height above its target.
/// </summary>
public class CamSmoothFollow : ALRORIOSingleton<CamSmoothFollow>
{
    public Transform target;
    public float height = 5;
    public float distance = 10;

    private void LateUpdate()
    {
        if (target == null)
        {
            return;
        }
        transform.position = target.position - target.forward * distance + Vector3.up * height;
    }
}
