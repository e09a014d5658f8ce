/*
 * Drives the in-run HUD: coin, score and multiplier labels, the power-up icon and its fill, the
 * hoverboard button and count, and the key-revive panel. Other objects push values in by invoking
 * the public Action fields, which Start subscribes to the private setters. Show reloads the saved
 * profile, resets the labels and switches the player controller into PLAY. A hit opens the key
 * panel through keyrevivebuttonaction and starts a five-second death countdown. Spending keys in
 * time, or buying them in-app, puts the player back in the run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TorlaVik
{
	public class GamePlay : TargetViewerBase<GamePlay>
	{
		public Text coin;
		public Text scoretext;
		[SerializeField]
		private Image powerupimage;
		[SerializeField]
		private Image powerupfillimage;
		[SerializeField]
		private Button pausebutton;
		[SerializeField]
		private Button hoverboardbutton;
		[SerializeField]
		private Text highscore;
		[SerializeField]
		private Text twox;
		[SerializeField]
		private Image profilepic;
		[SerializeField]
		private Text hoverboard;

		[SerializeField]
		private Sprite jetpacksprite;
		[SerializeField]
		private Sprite hoverboardsprite;
		[SerializeField]
		private Sprite shoessprite;
		[SerializeField]
		private Sprite magnetsprite;

		[SerializeField]
		private RectTransform keypanel;
		[SerializeField]
		private Button keyrevivebutton;
		[SerializeField]
		private Text keynumber;

		private LagoseSound sound;

		private LagosePlayerController lagosplayercontroller;

		/// <summary>
		/// Each Action starts as an empty lambda, so invoking it before Start has added a handler
		/// does nothing and never hits a null delegate.
		/// </summary>
		public System.Action<int> coinaction = a =>
		{
		};

		public System.Action<int> scoreaction = a =>
		{
		};

		public System.Action<string> powerupname = a =>
		{
		};

		public System.Action<bool> powerupimageonoff = a =>
		{
		};

		public System.Action<float> fillimage = a =>
		{
		};

		public System.Action<Sprite> profilepicaction = a =>
		{
		};

		public System.Action<GameObject> keyrevivebuttonaction = a =>
		{
		};

		public System.Action callbackkeybyinapp = () =>
		{
		};

		public System.Action<int> twoxaction = a =>
		{
		};

		/// <summary>
		/// Set to true only after a successful key revive.
		/// </summary>
		public bool isRevive;

		private void Start()
		{
			sound = Listeners.instance.GetTagetClass(typeof(LagoseSound)) as LagoseSound;
			hoverboardbutton.onClick.AddListener(HoverOperation);
			pausebutton.onClick.AddListener(PauseOperation);
			keyrevivebutton.onClick.AddListener(KeyReviveButtonAction);

			this.coinaction += CoinSet;
			this.scoreaction += ScoreSet;
			this.powerupname += PowerupName;
			this.powerupimageonoff += PowerImageOnOff;
			this.fillimage += FillImageOperation;
			this.profilepicaction += ProfilePicAction;
			this.keyrevivebuttonaction += KeyReviveButtonOpen;
			this.callbackkeybyinapp += CallKeyByInApp;
			this.twoxaction += TwoXActionCall;
		}

		void TwoXActionCall(int amount)
		{
			// Maps 0 and 3 to "3x" and 4 to 7 to their own label. Any other value also shows "3x".
			twox.text = (amount == 0) ? "3x" : (amount == 3) ? "3x" : (amount == 4) ? "4x" : (amount == 5) ? "5x" : (amount == 6) ? "6x" : (amount == 7) ? "7x" : "3x";
		}

        void ProfilePicAction(Sprite obj)
        {
            profilepic.sprite = obj;
        }

        public void HoverboardActivate()
		{
			hoverboardbutton.gameObject.SetActive(true);
		}

		void FillImageOperation(float fillvalue)
		{	
			powerupfillimage.fillAmount = fillvalue;		
		}

		void PowerImageOnOff(bool obj)
		{
			powerupimage.gameObject.SetActive(obj);
			powerupfillimage.gameObject.SetActive(obj);
		}

		void PowerupName(string obj)
		{
			switch (obj)
			{
				case "magnet":
					powerupimage.sprite = magnetsprite;
					powerupfillimage.sprite = magnetsprite;
					break;
				case "hoverboard":
					powerupimage.sprite = hoverboardsprite;
					powerupfillimage.sprite = hoverboardsprite;
					break;
				case "jetpack":
					powerupimage.sprite = jetpacksprite;
					powerupfillimage.sprite = jetpacksprite;
					break;
				case "shoes":
					powerupimage.sprite = shoessprite;
					powerupfillimage.sprite = shoessprite;
					break;
			}
		}

		void ScoreSet(int obj)
		{
			scoretext.text = obj.ToString();

		}


		void CoinSet(int obj)
		{
			coin.text = obj.ToString();
		}



		/// <summary>
		/// Works on a freshly loaded local profile, so the multiplier computed here only feeds the
		/// label and is not saved. Example: a currentScore of 15000 gives player_x 4 and "4x".
		/// Exact bounds such as 10000 or 20000, and scores of 50000 or more, fall to the else
		/// branch and show "3x".
		/// </summary>
		protected override void Show(GamePlay viewer)
		{
			PlayerProfile profile = new PlayerProfile();
			profile = profile.LoadPlayerProfile();
			if (profile.player_x == 0)
				profile.player_x = 3;
			if (profile.currentScore > 10000 && profile.currentScore < 20000)
				profile.player_x = 4;
			else if (profile.currentScore > 20000 && profile.currentScore < 30000)
				profile.player_x = 5;
			else if (profile.currentScore > 30000 && profile.currentScore < 40000)
				profile.player_x = 6;
			else if (profile.currentScore > 40000 && profile.currentScore < 50000)
				profile.player_x = 7;
			else
				profile.player_x = 3;
			twox.text = (profile.player_x == 0) ? "3x" : (profile.player_x == 3) ? "3x" : (profile.player_x == 4) ? "4x" : (profile.player_x == 5) ? "5x" : (profile.player_x == 6) ? "6x" : (profile.player_x == 7) ? "7x" : "3x";
			coin.text = "0";
			highscore.text = "0";
			hoverboard.text = profile.skateboard.ToString();
			// Hides the whole hoverboard counter, meaning the label's parent, when the player owns
			// fewer than one board.
			if (string.IsNullOrEmpty(hoverboard.text) || int.Parse(hoverboard.text) < 1)
				hoverboard.transform.parent.gameObject.SetActive(false);
			else
				hoverboard.transform.parent.gameObject.SetActive(true);

			powerupimage.gameObject.SetActive(false);
			lagosplayercontroller = Listeners.instance.GetTagetClass(typeof(LagosePlayerController)) as LagosePlayerController;
			// The controller is switched to PLAY before the base class shows the page.
			lagosplayercontroller.playmode = PLAYMODE.PLAY;
			base.Show(this);
			keypanel.gameObject.SetActive(false);
			keynumber.text = profile.playerKeys.ToString();
			int tutorialcompleted = PlayerPrefs.GetInt("TutorialCompleted", 0);
			// Until the tutorial is marked complete, the hoverboard button is forced visible so
			// the tutorial can use it.
			if (tutorialcompleted == 0)
			{
				hoverboardbutton.gameObject.SetActive(true);
			}
		}

		private void HoverOperation()
		{
			LagosePlayerGadgets gadgets = Listeners.instance.GetTagetClass(typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
			Tutorial tutorial = Listeners.instance.GetTagetClass(typeof(Tutorial)) as Tutorial;

			// In tutorial mode the hoverboard is granted without spending a board.
			// CallFinalTutorial runs after one second; Invoke finds it by name, so renaming that
			// method breaks the call silently.
			if (tutorial.isTutorialMode)
			{
				EventSender.SendEvent(gadgets.lagosegadget, LAGOSEGADGET.HOVERBOARD);
				EventSender.SendEvent(lagosplayercontroller.playermodeaction, PLAYERMOVEMODE.RUN);
				Invoke("CallFinalTutorial", 1);
			}
			else
			{
				// Outside the tutorial a board is used only if one is owned, no gadget is active
				// and the player is moving. The decrement changes the shared profile in memory,
				// and Pausepage.HomePage is where it gets saved.
				if (Listeners.instance.profile.skateboard > 0 && gadgets.GetLagosegadget == LAGOSEGADGET.NONE && Listeners.instance.currentPlayerScript.PlayerMoveMode != PLAYERMOVEMODE.NONE)
				{
					EventSender.SendEvent(gadgets.lagosegadget, LAGOSEGADGET.HOVERBOARD);
					EventSender.SendEvent(lagosplayercontroller.playermodeaction, PLAYERMOVEMODE.HOVERBOARD);
					Listeners.instance.profile.skateboard--;

					LagosePlayerAnimation animation = Listeners.instance.GetTagetClass(typeof(LagosePlayerAnimation)) as LagosePlayerAnimation;
					EventSender.SendEvent(animation.lagosaniimationmode, LAGOSEANIMATIONS.BOARDIDLE);
					PowerImageOnOff(true);
					EventSender.SendEvent(powerupname, "hoverboard");
					hoverboard.text = Listeners.instance.profile.skateboard.ToString();
				}
			}
			// The click sound plays in every case, even when no board was used.
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			MyDebug.Log("Hover board ");

		}

		private void CallFinalTutorial()
		{
			Tutorial tutorial = Listeners.instance.GetTagetClass(typeof(Tutorial)) as Tutorial;
			EventSender.SendEvent(tutorial.tutorial, TARGETSWIPEMODE.COMPLETE);
			tutorial.SetTutorialFinished(1);
			tutorial.isTutorialMode = false;
			LagosePlayerGadgets gadgets = Listeners.instance.GetTagetClass(typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
			EventSender.SendEvent(gadgets.lagosegadget, LAGOSEGADGET.NONE);
		}

		void CallKeyByInApp()
		{
			StartCoroutine(WaitAndCallKeyReviveAction());
		}

		IEnumerator WaitAndCallKeyReviveAction()
		{
			yield return new WaitForSeconds(1f);
			KeyReviveButtonAction();
		}

		private void PauseOperation()
		{
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			// Pausepage.Show puts the controller into PAUSE. This page hides itself after the
			// pause page is displayed.
			Singleton<Displayer>.Instance.Display(typeof(Pausepage));
			Hide();
		}

		private void Selected()
		{
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Hide();
		}

		private GameObject currentcolliderObject;

		/// <summary>
		/// Must run before KeyReviveButtonAction, because that method reads currentcolliderObject.
		/// It also starts the five-second death countdown, so a revive has to happen within that
		/// window.
		/// </summary>
		void KeyReviveButtonOpen(GameObject colliderObject)
		{
			currentcolliderObject = colliderObject;
			keypanel.gameObject.SetActive(true);
			PlayerProfile profile = new PlayerProfile();
			profile = profile.LoadPlayerProfile();
			keynumber.text = profile.playerKeys.ToString();
			DisplayDeath();
		}

		/// <summary>
		/// A death that no revive undoes within five seconds ends the run: the box prize page when
		/// a box was collected in this run, else the dead page, and the score is posted.
		/// </summary>
		public void DisplayDeath()
		{
			StartCoroutine(WaitAndDisplayDeath());
		}

		IEnumerator WaitAndDisplayDeath()
		{
			yield return new WaitForSeconds(5f);
			// If a revive has moved the controller out of NONE and DEATH by the time the wait
			// ends, the coroutine does nothing.
			if (lagosplayercontroller.PlayerMoveMode == PLAYERMOVEMODE.NONE || lagosplayercontroller.PlayerMoveMode == PLAYERMOVEMODE.DEATH)
			{
				// The run is over, as after the fourth hit, so the score stops following the player.
				lagosplayercontroller.playmode = PLAYMODE.DEATH;
				Singleton<Displayer>.Instance.Display(lagosplayercontroller.IsPlayerMysteryCollected ? typeof(BoxPrizePage) : typeof(DeadPage));
				Hide();
				if (FB.IsLoggedIn)
					Invite_FR.instance.SetScore();
			}
		}

		void KeyReviveButtonAction()
		{
			PlayerProfile profile = new PlayerProfile();
			profile = profile.LoadPlayerProfile();
			MyDebug.Log("Key Revuive Player Profile " + profile.playerKeys.ToString());
			// A revive needs at least two keys and spends exactly two. For example, 5 saved keys
			// become 3.
			if (profile.playerKeys > 1)
			{
				EventSender.SendEvent(sound.soundstate, "buttonclick");

				// Disables any collider found on the hit object's parent and grandparent, and
				// checks each level separately.
				if (currentcolliderObject.transform.parent.GetComponent<Collider>() != null)
					currentcolliderObject.transform.parent.GetComponent<Collider>().enabled = false;
				if (currentcolliderObject.transform.parent.parent.GetComponent<Collider>() != null)
					currentcolliderObject.transform.parent.parent.GetComponent<Collider>().enabled = false;
				LagosePlayerGadgets gadget = Listeners.instance.GetTagetClass(typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
				EventSender.SendEvent(gadget.lagosegadget, LAGOSEGADGET.NONE);
				EventSender.SendEvent(gadget.offcameragadget, true);
				profile.playerKeys = profile.playerKeys - 2;
				LagosePlayerGadgets gadgets = Listeners.instance.GetTagetClass(typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
				EventSender.SendEvent(gadgets.lagosegadget, LAGOSEGADGET.NONE);
				EventSender.SendEvent(lagosplayercontroller.playermodeaction, PLAYERMOVEMODE.KEYMODE);
				keypanel.gameObject.SetActive(false);
				if (currentcolliderObject.GetComponent<GameProp>() != null)
				{
					EventSender.SendEvent(currentcolliderObject.GetComponent<GameProp>().collidersoff, false);
				}
				// The local profile is saved first and the shared Listeners profile is then
				// reloaded from it, so both copies agree on the new key count.
				profile.SavePlayerProfile();
				Listeners.instance.profile = Listeners.instance.profile.LoadPlayerProfile();
				isRevive = true;

				lagosplayercontroller.SetPolicePosition(new Vector3(0, 0, -20f));
				LagosePlayerAnimation animation = Listeners.instance.GetTagetClass(typeof(LagosePlayerAnimation)) as LagosePlayerAnimation;
				EventSender.SendEvent(animation.lagosaniimationmode, LAGOSEANIMATIONS.RUN);

			}
			else
			{
				// With too few keys and a connection available, this starts a TWICE_KEY purchase.
				// When callbackkeybyinapp is invoked, it retries this method after one second.
				if (RunnerGame.Utils.IsInternetAvailable)
				{
					RunnerGame.Utils.current_buy_state = PURCHASE_STATE.TWICE_KEY;
					InAppPurchase.instance.PurchaseProduct();
				}
			}
		}
	}
}
