/*
 * Sways a camera from side to side and starts a party sound on the first frame after each enable,
 * stopping it on disable. On a click it hands control to Homepage.
 */
using UnityEngine;
using TorlaVik;
public class PartySceneCamera : MonoBehaviour
{
	[SerializeField] private GameObject CameraObject;
	public float _Angle;
	public float _Period;
	private float _Time;
	private LagoseSound sound;
	private bool isPlaySound;
	void Start()
	{
		sound = Listeners.instance.GetTagetClass(typeof(LagoseSound))as LagoseSound;
	}

	void OnEnable()
	{
		isPlaySound = false;
	}
	void Update()
	{
		if(!isPlaySound)
		{
			isPlaySound = true;
			if(sound!=null)
			{
				EventSender.SendEvent<bool>(sound.partysoundaction,true);
			}
		}
		_Time += Time.deltaTime;
		// Yaw swings between -_Angle and +_Angle; one full swing takes 2π·_Period seconds, about
		// 12.6 s for a _Period of 2.
		var angle = Mathf.Sin(_Time / _Period);
		CameraObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, angle * _Angle, 0));

		if (Input.GetMouseButtonDown(0))   
		{
			Homepage home = TargetsViewer.GetTagetClass(typeof(TorlaVik.Homepage))as TorlaVik.Homepage ;
			home.PlayTapOperation();
			home.OffPartiesOfject();
			home.EffectActivate();
			
		}	
	}

	void OnDisable()
	{
		if(sound!=null)
		{
			EventSender.SendEvent<bool>(sound.partysoundaction,false);
		}
	}
	
		
}
