/*
 * Character selection page whose buttons send previous, next, select and home events to the
 * SelectionCharecture found through Listeners, each with a click sound. Show fills coin and key
 * counts from the saved profile. Invoking gameplayenter runs SelectedPageDone, which starts a run
 * through PlayGame and hides this page.
 */
using System;
using UnityEngine;
using UnityEngine.UI;



namespace TorlaVik
{
	public class ChoosePlayer : TargetViewerBase<ChoosePlayer>
	{

		[SerializeField]
		private Button PreviewBtn;
		[SerializeField]
		private Button NextBtn;
		[SerializeField]
		private Button Select;
		[SerializeField]
		private Text pricetext;
		[SerializeField]
		private Text Cointext;
		[SerializeField]
		private Text Keytext;
		[SerializeField]
		private Button homebtn;
		LagoseSound sound;
		[SerializeField]
		private Sprite locksprite,unlocksprite;
		[SerializeField]
		Image lockimage;
		/// <summary>
		/// Public hooks; Start subscribes LockUnlockOperation and SelectedPageDone, so invoking
		/// them before Start reaches only the empty starting lambdas.
		/// </summary>
		public System.Action<string> lockunlockset=(a)=> { };
		public System.Action gameplayenter = () => { };
		private void HomeSelected()
		{
			GoHomePage();
		}
		void LockUnlockOperation(string obj)
		{
			// Only "on" and "off" change the sprite; any other string leaves it as it is.
			switch (obj)
			{
				case "on":
				lockimage.sprite = unlocksprite;
				break;
				case"off":
				lockimage.sprite = locksprite;
				break;
			}
		}
		void Start()
		{
			// Resolved once in Start; every button handler below uses sound, so clicks need Start
			// to have run.
			sound = Listeners.instance.GetTagetClass(Type.GetType("LagoseSound")) as LagoseSound;
			PreviewBtn.onClick.AddListener(PreviewPage);
			NextBtn.onClick.AddListener(NextPage);
			Select.onClick.AddListener(Selected);
			homebtn.onClick.AddListener(HomeSelected);
			gameplayenter += SelectedPageDone;
			lockunlockset+=LockUnlockOperation;
		}
		
		protected override void  Show(ChoosePlayer chp)
		{
			base.Show(chp);
			PlayerProfile prfile = new PlayerProfile();
			prfile = prfile.LoadPlayerProfile();
			Cointext.text = prfile.coins.ToString();
			Keytext.text = prfile.playerKeys.ToString();
		}

		void PreviewPage()
		{
			var playermoveobj = Listeners.instance.GetTagetClass(Type.GetType("SelectionCharecture")) as SelectionCharecture;
			// The bool picks the direction: false here for the previous button, true in NextPage,
			// with pricetext passed along.
			EventSender.SendEvent(playermoveobj.playermovemode, pricetext, false);
			EventSender.SendEvent(sound.soundstate, "buttonclick");
		}
		void NextPage()
		{
			var playermoveobj = Listeners.instance.GetTagetClass(Type.GetType("SelectionCharecture")) as SelectionCharecture;
			EventSender.SendEvent(playermoveobj.playermovemode, pricetext, true);
			EventSender.SendEvent(sound.soundstate, "buttonclick");
		}
		void Selected()
		{
			var playermoveobj = Listeners.instance.GetTagetClass(Type.GetType("SelectionCharecture")) as SelectionCharecture;
			EventSender.SendEvent(playermoveobj.playerselection);
			EventSender.SendEvent(sound.soundstate, "buttonclick");

		}

		void GoHomePage()
		{
			var playermoveobj = Listeners.instance.GetTagetClass(Type.GetType("SelectionCharecture")) as SelectionCharecture;
			EventSender.SendEvent(playermoveobj.homemodeplayeractivate);
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Displayer.Instance.Display(Type.GetType("TorlaVik.Homepage"));
			Hide();
		}

		void SelectedPageDone()
		{
			PlayGame();
			Hide();
		}

		void PlayGame()
		{
			// Resets the track index to 0 so the run starts from the first track.
			var trackgenerator = Listeners.instance.GetTagetClass(Type.GetType("DummyTrackGenerator"))as DummyTrackGenerator;
			trackgenerator.currenttrackindex =0;
			Listeners.instance.Play();
			Displayer.Instance.Display(Type.GetType("TorlaVik.GamePlay"));
            var playerAnim = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerAnimation")) as LagosePlayerAnimation;
			EventSender.SendEvent(playerAnim.lagosaniimationmode,LAGOSEANIMATIONS.RUN);
            var playerscriptobj = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerController"))as LagosePlayerController;
			EventSender.SendEvent(sound.soundstate,"buttonclick");
			EventSender.SendEvent(playerscriptobj.playermodeaction,PLAYERMOVEMODE.RUN);
			var gadgets = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerGadgets")) as LagosePlayerGadgets;
			EventSender.SendEvent(gadgets.lagosegadget,LAGOSEGADGET.NONE);
			Hide();
			// TutorialCompleted defaults to 0, so with no saved key the tutorial page is shown and
			// the player gets a forward (0,0,1) direction entry.
			int tutorialcompleted = PlayerPrefs.GetInt("TutorialCompleted",0);
			if(tutorialcompleted == 0)
			{
				Displayer.Instance.Display(Type.GetType("TorlaVik.TutorialPage"));
				EventSender.SendEvent(playerscriptobj.playerdirectvectentry,new Vector3(0,0,1));
			}
		}
	}
}
