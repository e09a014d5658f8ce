using UnityEngine;

/// <summary>
/// Follows target from behind: Distance back along the heading turned by CameraAngle, Height above,
/// easing toward that height by HeightDamping and toward the angle by RotationDamping.
/// </summary>
public class PlayerCamera : MonoBehaviour {

	public Transform target;
	public OutsideCameraSettings GameCameraSettings = new OutsideCameraSettings();
	float angle;

	void LateUpdate()
	{
		if (target == null)
			return;
		angle = Mathf.Lerp(angle, GameCameraSettings.CameraAngle, GameCameraSettings.RotationDamping * Time.deltaTime);
		float height = Mathf.Lerp(transform.position.y, target.position.y + GameCameraSettings.Height, GameCameraSettings.HeightDamping * Time.deltaTime);
		Quaternion heading = Quaternion.Euler(new Vector3(0, angle, 0));
		Vector3 behind = target.position - heading * Vector3.forward * GameCameraSettings.Distance;
		transform.position = new Vector3(behind.x, height, behind.z);
		transform.rotation = heading;
	}
}
