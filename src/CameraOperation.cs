/*
 * Serializable settings groups for the camera: start-up values for four seconds, outside-camera
 * distance, height and damping, shake thresholds, and fade options with an optional curve.
 * CameraOperation itself holds only two inspector fields and has empty Start and Update methods.
 */
using System;
using UnityEngine;

public class CameraOperation : MonoBehaviour
{
	[SerializeField]
	private GameObject hittedObject;
	[SerializeField]
	private float MaxLocalHeight = 4f;
	void Start ()
	{
		
	}
	void Update ()
	{
		
	}
}
[Serializable]
public class StarUpCameraAnimationValues 
{
    public float CameraAngle;
    /// <summary>
    /// These height 3 and distance 9 defaults are the same as the Height and Distance defaults in
    /// OutsideCameraSettings.
    /// </summary>
    public float CameraHeight = 3;
    public float CameraDistance = 9;

}

[Serializable]
public class StartUpAnimation
{
    public StarUpCameraAnimationValues Second3;
    public StarUpCameraAnimationValues Second2;
    public StarUpCameraAnimationValues Second1;
    public StarUpCameraAnimationValues Second0;
    
}

[Serializable]
public class OutsideCameraSettings
{
    public float CameraAngle;
    public float Distance = 9;
    public float Height = 3;
    public float HeightDamping = 3.5f;
    public float RotationDamping = 2;
}

[Serializable]
public class ShakeSettingsData
{
    public bool ShakeOnStart;
    public bool ShakeOnHighspeed;
    public float ShakeFrom = 2.5f;
    public float ShakeFadoutRes = 10;
    public float MaxShake = 2.5f;
    public float ShakeStartSpeed = 200;
    
}


[Serializable]
public class FadeSettingsData
{
    public bool EnableFadeOnStart = true;
    public float FadeTime = 2;
    public Texture2D MaskTexture;
    public bool UseCurveForFade;
    public AnimationCurve FadeCurve;
}
