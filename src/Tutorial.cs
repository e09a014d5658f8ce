/*
 * Runs the swipe tutorial overlay. Callers invoke the tutorial delegate with a TARGETSWIPEMODE,
 * and TutorialPlay, attached in Awake, stores that mode. Each frame TutorialUpdate shows only the
 * hint for the stored mode and animates the swipe arrows. Once all four direction flags are set,
 * RightLeftUpDown leads to the hoverboard step. The COMPLETE mode starts a timed chain that clears
 * the overlay and writes the TutorialCompleted flag to PlayerPrefs, which TrackController reads
 * before spawning.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour
{

	public bool isTutorialMode = true;

	[SerializeField]
	GameObject tutorialcompleteobject;
	[SerializeField]
	GameObject hoverboardobject;

	[SerializeField]
	RectTransform swiperigh, swipelef, swipeup, swipedown;

	[SerializeField]
	RectTransform rightpoint, leftpoint, uppoint, downpoint;

	[SerializeField]
	float speed, rightleftgap;

	Vector3 rightanchored, leftanchored, upanchored, downanchored;

	public bool dirRight, dirup;

	TARGETSWIPEMODE TutorialSwipeMode;

	public int Tutorialbit;

	public bool isright, isleft, isup, isdown;

	[SerializeField]
	TrackController StartTrack;

	/// <summary>
	/// Starts as an empty lambda so invoking it never hits null; Awake adds TutorialPlay to it.
	/// </summary>
	public Action<TARGETSWIPEMODE> tutorial = (TARGETSWIPEMODE a) => { };

	Vector3 target = Vector3.zero;

	public TARGETSWIPEMODE GetTargetSwipeMode
	{
		get
		{
			return TutorialSwipeMode;
		}
	}

    static Action<TARGETSWIPEMODE> kt;
    private void Awake()
    {
        tutorial += TutorialPlay;
    }


    LagosePlayerController player;

    void Start()
	{
		AgainTutorialCheck ();
	}

	/// <summary>
	/// Hides every hint and caches each arrow's starting anchored position, which the movement
	/// methods snap back to. Tutorial mode stays on unless the stored flag is exactly 1.
	/// </summary>
	public void AgainTutorialCheck()
	{
		tutorialcompleteobject.SetActive (false);
		hoverboardobject.SetActive (false);

		swiperigh.gameObject.SetActive (false);
		swipelef.gameObject.SetActive (false);
		swipedown.gameObject.SetActive (false);
		swipeup.gameObject.SetActive (false);
		rightanchored = swiperigh.anchoredPosition;
		leftanchored = swipelef.anchoredPosition;
		upanchored = swipeup.anchoredPosition;
		downanchored = swipedown.anchoredPosition;

		Tutorialbit = PlayerPrefs.GetInt ("TutorialCompleted", 0);
		isTutorialMode = Tutorialbit == 1 ? false : true;

		TutorialSwipeMode = TARGETSWIPEMODE.NONE;
	}

	public void RightLeftUpDown()
	{
		// Needs all four direction flags; the hoverboard step then starts one second later.
		if (isright && isleft && isup && isdown) {
			Invoke ("HoverBoard", 1f);
		}
	}

    public void ResetHoverBoard()
    {
		// Completion runs in two steps: after 2 seconds the overlay clears, and after 2 more the
		// finished flag is saved.
		Invoke ("Bravo", 2f);
    }

    void Bravo()
    {
		Invoke ("GamePlayModeActivate", 2f);
		TutorialPlay (TARGETSWIPEMODE.NONE);
	}

	void GamePlayModeActivate()
	{
		isTutorialMode = false;
		SetTutorialFinished (1);
	}

	public void HoverBoard()
	{
		// Stops the player's movement mode before the hoverboard step so the hoverboard hint shows
		// without the player acting.
		player = Listeners.instance.GetTagetClass (typeof(LagosePlayerController)) as LagosePlayerController;
		EventSender.SendEvent<PLAYERMOVEMODE> (player.playermodeaction, PLAYERMOVEMODE.NONE);
		TutorialSwipeMode = TARGETSWIPEMODE.HOVERBOARD;

		TorlaVik.GamePlay gameplay =TargetsViewer.GetTagetClass (typeof(TorlaVik.GamePlay)) as TorlaVik.GamePlay;
		gameplay.HoverboardActivate ();
	}




	public void SetTutorialFinished(int tutorialsetvalue)
	{
		PlayerPrefs.SetInt ("TutorialCompleted",tutorialsetvalue);
	}

	void Update()
	{
		TutorialUpdate ();
	}

	void TutorialUpdate()
	{
		// Runs every frame and forces direction flags for the active arrow. RIGHT sets dirRight
		// true each frame, so the arrow always travels its own way and loops back instead of
		// bouncing.
		switch (TutorialSwipeMode) {
		case TARGETSWIPEMODE.RIGHT:
			swiperigh.gameObject.SetActive (true);
			swipelef.gameObject.SetActive (false);
			swipeup.gameObject.SetActive (false);
			swipedown.gameObject.SetActive (false);
			tutorialcompleteobject.SetActive (false);
			hoverboardobject.SetActive (false);
			dirRight = true;
			RightLeft (swiperigh.GetComponent<RectTransform> (), rightpoint,leftpoint, true);
			break;
		case TARGETSWIPEMODE.LEFT:
			swiperigh.gameObject.SetActive (false);
			swipelef.gameObject.SetActive (true);
			swipeup.gameObject.SetActive (false);
			swipedown.gameObject.SetActive (false);
			tutorialcompleteobject.SetActive (false);
			hoverboardobject.SetActive (false);
			dirRight = false;
			RightLeft (swipelef.GetComponent<RectTransform> (), rightpoint, leftpoint, false);
			break;
		case TARGETSWIPEMODE.UP:
			swiperigh.gameObject.SetActive (false);
			swipelef.gameObject.SetActive (false);
			swipeup.gameObject.SetActive (true);
			swipedown.gameObject.SetActive (false);
			tutorialcompleteobject.SetActive (false);
			hoverboardobject.SetActive (false);
			dirup = true;
			UpDownMovement (swipeup.GetComponent<RectTransform> (), uppoint,downpoint, true);
			break;
		case TARGETSWIPEMODE.DOWN:
			swiperigh.gameObject.SetActive (false);
			swipelef.gameObject.SetActive (false);
			swipeup.gameObject.SetActive (false);
			swipedown.gameObject.SetActive (true);
			tutorialcompleteobject.SetActive (false);
			hoverboardobject.SetActive (false);
			dirup = false;
			UpDownMovement (swipedown.GetComponent<RectTransform> (), uppoint, downpoint, false);
			break;
		case TARGETSWIPEMODE.HOVERBOARD:
			swiperigh.gameObject.SetActive (false);
			swipelef.gameObject.SetActive (false);
			swipeup.gameObject.SetActive (false);
			swipedown.gameObject.SetActive (false);
			tutorialcompleteobject.SetActive (false);
			hoverboardobject.SetActive (true);
			break;
		case TARGETSWIPEMODE.COMPLETE:
			swiperigh.gameObject.SetActive (false);
			swipelef.gameObject.SetActive (false);
			swipeup.gameObject.SetActive (false);
			swipedown.gameObject.SetActive (false);
			tutorialcompleteobject.SetActive (true);
			hoverboardobject.SetActive (false);
			break;
		case TARGETSWIPEMODE.NONE:
			swiperigh.gameObject.SetActive (false);
			swipelef.gameObject.SetActive (false);
			swipeup.gameObject.SetActive (false);
			swipedown.gameObject.SetActive (false);
			tutorialcompleteobject.SetActive (false);
			hoverboardobject.SetActive (false);
			break;
		}

	}

	void TutorialPlay(TARGETSWIPEMODE obj)
	{
		TutorialSwipeMode =obj;
		// Only COMPLETE triggers the finishing chain; the other modes only change what
		// TutorialUpdate draws.
		if (obj == TARGETSWIPEMODE.COMPLETE) {
            ResetHoverBoard();
		}
	}

	void RightLeft(RectTransform recta,RectTransform _rtpoint,RectTransform _ltpoint,bool isforcerightleft)
	{
		// Overwrites the serialized rightleftgap with the arrow's current x each call.
		rightleftgap = recta.anchoredPosition.x;
		if (dirRight) {
			// Moves by speed times the frame time each frame, so the pace does not depend on frame
			// rate.
			recta.transform.Translate (Vector3.right* speed* Time.deltaTime);
		} else {
			recta.transform.Translate (-Vector3.right* speed* Time.deltaTime);
		}
		// For the right arrow, reaching the right marker snaps it back to its cached start and
		// keeps it moving right, repeating the slide. For the left arrow this only flips dirRight
		// for the moment.
		if (recta.anchoredPosition.x >= _rtpoint.anchoredPosition.x) {
			dirRight = false;
			if (isforcerightleft) {
				recta.anchoredPosition = rightanchored;
				dirRight = true;
			}
			
		}
		// Mirror case: the left arrow snaps back to its cached start at the left marker and keeps
		// moving left.
		if (recta.anchoredPosition.x <= _ltpoint.anchoredPosition.x) {
			dirRight = true;
			if (!isforcerightleft) {
				recta.anchoredPosition = leftanchored;
				dirRight = false;
			}
		}
	}

	void UpDownMovement(RectTransform recta,RectTransform toppo,RectTransform downpo,bool isforceupdown)
	{
		rightleftgap = recta.anchoredPosition.y;
		if (dirup) {
			recta.transform.Translate (Vector2.up* speed* Time.deltaTime);
		} else {
			recta.transform.Translate (-Vector2.up* speed* Time.deltaTime);
		}
		// The up arrow restarts from its cached start when it reaches the top marker.
		if (recta.anchoredPosition.y >= toppo.anchoredPosition.y) {
			dirup = false;
			if (isforceupdown) {
				recta.anchoredPosition = upanchored;
				dirup = true;
			}

		}
		// At the bottom marker the arrow always snaps back to its cached down position, whichever
		// arrow is moving.
		if (recta.anchoredPosition.y <= downpo.anchoredPosition.y) {
			dirup = false;
			recta.anchoredPosition = downanchored;
		}
	}
}
