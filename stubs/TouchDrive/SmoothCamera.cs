// Stand-in for the touch-drive kit's follow camera: only the target it follows and whether it
// sticks to it; nothing is rendered.
using UnityEngine;

public class SmoothCamera : MonoBehaviour
{
	public Transform target;
	public bool stickToTarget;
}
