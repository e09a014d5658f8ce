/*
 * Runs the main menu: each button opens another page and hides this one, or resets, reloads or
 * quits. PlayTapOperation starts an actual run. Show fetches the sound component, mutes sounds and
 * hides the tutorial page shortly afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TorlaVik
{
	public class Homepage : TargetViewerBase<Homepage>
	{
		[SerializeField]
		private Button Play;
		[SerializeField]
		private Button Me;
		[SerializeField]
		private Button Setting;
		[SerializeField]
		private Button FriendUp;
		[SerializeField]
		private Button Reward;
		[SerializeField]
		private Button Shop;
		[SerializeField]
		private Button Cheat;
		[SerializeField]
		private Button Reset;
		[SerializeField]
		private Button Exitbutton;
		[SerializeField]
		private Button MapButton;

		/// <summary>
		/// Assigned in Show, not in Start, so the click handlers that play sounds depend on Show
		/// having run first.
		/// </summary>
		private LagoseSound sound;

		[SerializeField]
		private List<GameObject> partiesobjects;

		[SerializeField]
		private GameObject effect;

		private void Start()
		{
			Play.onClick.AddListener(PlayAction);
			Me.onClick.AddListener(SelectAction);
			Setting.onClick.AddListener(SettingOption);
			FriendUp.onClick.AddListener(friendOption);
			Reward.onClick.AddListener(RewardOption);
			Shop.onClick.AddListener(ShopOption);
			Cheat.onClick.AddListener(CheatOperation);
			Reset.onClick.AddListener(ResetOperation);
			Exitbutton.onClick.AddListener(ExitOperation);
			MapButton.onClick.AddListener(MapButtonOperation);
		}

		private void MapButtonOperation()
		{
			Singleton<Displayer>.Instance.Display(typeof(MapPage));
			MapPage page = TargetsViewer.GetTagetClass(typeof(MapPage)) as MapPage;
			// After the map page is displayed, it receives the saved map value so that it enables
			// the level buttons up to that number.
			EventSender.SendEvent<int>(page.levelactivate, PlayerProfile.GetMapValue());
			Hide();
		}

		/// <summary>
		/// Hides the dead page whenever the menu is enabled, so returning here after a death leaves
		/// no leftover screen.
		/// </summary>
		void OnEnable()
		{
			DeadPage deadpage = TargetsViewer.GetTagetClass(typeof(DeadPage)) as DeadPage;
			Singleton<Displayer>.Instance.Hide(deadpage);
		}

		public void EffectActivate()
		{
			effect.SetActive(true);
		}

		private void CheatOperation()
		{
			PlayerProfile profile = new PlayerProfile();
			// Saves a profile through SavePlayerProfileFakeAmount, then reloads scene 0 so
			// everything starts from the saved data.
			profile.SavePlayerProfileFakeAmount();
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Application.LoadLevel(0);
		}

		private void ResetOperation()
		{
			// Deletes every PlayerPrefs key, including TutorialCompleted, so the tutorial runs
			// again on the next play.
			PlayerPrefs.DeleteAll();
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Application.LoadLevel(0);
		}

		/// <summary>
		/// Only activates partiesobjects; the run itself is started by PlayTapOperation.
		/// </summary>
		private void PlayAction()
		{
			foreach (GameObject item in partiesobjects)
			{
				item.SetActive(true);
			}
		}

		public void OffPartiesOfject()
		{
			foreach (GameObject item in partiesobjects)
			{
				item.SetActive(false);
			}
		}

		/// <summary>
		/// Resets the dummy track to index 0 and starts the listeners. It then displays GamePlay,
		/// whose Show sets PLAY mode, before sending the RUN animation, the RUN move mode and a
		/// cleared gadget.
		/// </summary>
		public void PlayTapOperation()
		{
			DummyTrackGenerator dummygenerator = Listeners.instance.GetTagetClass(typeof(DummyTrackGenerator)) as DummyTrackGenerator;
			dummygenerator.currenttrackindex = 0;
			Listeners.instance.Play();
			Singleton<Displayer>.Instance.Display(typeof(GamePlay));
			LagosePlayerAnimation animation = Listeners.instance.GetTagetClass(typeof(LagosePlayerAnimation)) as LagosePlayerAnimation;
			EventSender.SendEvent(animation.lagosaniimationmode, LAGOSEANIMATIONS.RUN);
			LagosePlayerController controller = Listeners.instance.GetTagetClass(typeof(LagosePlayerController)) as LagosePlayerController;
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			EventSender.SendEvent(controller.playermodeaction, PLAYERMOVEMODE.RUN);
			LagosePlayerGadgets gadgets = Listeners.instance.GetTagetClass(typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
			EventSender.SendEvent(gadgets.lagosegadget, LAGOSEGADGET.NONE);

			Hide();

			int tutorialcompleted = PlayerPrefs.GetInt("TutorialCompleted", 0);
			// A first-time player also gets the tutorial page and a forward direction vector (0,
			// 0, 1) sent to the controller.
			if (tutorialcompleted == 0)
			{
				Singleton<Displayer>.Instance.Display(typeof(TutorialPage));
				EventSender.SendEvent(controller.playerdirectvectentry, new Vector3(0, 0, 1));
			}
		}

		void CheckTutorial()
		{
		}

		private void ExitOperation()
		{
			// The confirm callback quits the application; the cancel callback does nothing and
			// leaves the menu open.
			Singleton<Displayer>.Instance.Display(new ErrorPopup.PopupData("Are you sure ? ", () =>
			{
				Application.Quit();
			}, () =>
			{
			}));
		}

		private void SelectAction()
		{
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Singleton<Displayer>.Instance.Display(typeof(ChoosePlayer));
			Hide();
		}

		private void SettingOption()
		{
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Singleton<Displayer>.Instance.Display(typeof(SettingPage));
			Hide();
		}

		private void friendOption()
		{
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Hide();
			Singleton<Displayer>.Instance.Display(typeof(Fbleaderboard));
		}

		private void RewardOption()
		{
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Singleton<Displayer>.Instance.Display(typeof(Puarchasepage));
			Hide();
		}

		protected override void Show(Homepage page)
		{
			base.Show(this);
			sound = Listeners.instance.GetTagetClass(typeof(LagoseSound)) as LagoseSound;
			EventSender.SendEvent(sound.soundsoff);
			StartCoroutine("HideTut");
		}

		IEnumerator HideTut()
		{
			// The 0.05-second delay lets this page finish showing before the tutorial page is
			// hidden.
			yield return new WaitForSeconds(0.05f);
			TutorialPage tut = TargetsViewer.GetTagetClass(typeof(TutorialPage)) as TutorialPage;
			Singleton<Displayer>.Instance.Hide(tut);

		}

		private void ShopOption()
		{
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Singleton<Displayer>.Instance.Display(typeof(StorePage));
			Hide();
		}

	}

}
