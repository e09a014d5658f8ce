/*
 * Runs the pause screen. Show sets the controller to PAUSE and displays the coins and keys from
 * the saved profile. Resume sets PLAY again and redisplays GamePlay. Home clears gadgets, saves
 * the shared profile and returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

namespace TorlaVik
{
	public class Pausepage : TargetViewerBase<Pausepage>
	{
		[SerializeField]
		private Button HomeBtn;
		[SerializeField]
		private Button ResumeBtn;

		[SerializeField]
		private LagosePlayerController lagosplayercontroller;

		private LagoseSound sound;

		[SerializeField]
		private Text cointext;
		[SerializeField]
		private Text keytext;

		// Use this for initialization
		void Start()
		{
			HomeBtn.onClick.AddListener(HomePage);
			ResumeBtn.onClick.AddListener(ResumPage);
			sound = Listeners.instance.GetTagetClass(typeof(LagoseSound)) as LagoseSound;
		}


		/// <summary>
		/// PAUSE is set before the base class shows the page, and the controller fetched here is
		/// reused by ResumPage.
		/// </summary>
		protected override void Show(Pausepage pause)
		{
			lagosplayercontroller = Listeners.instance.GetTagetClass(typeof(LagosePlayerController)) as LagosePlayerController;
			lagosplayercontroller.playmode = PLAYMODE.PAUSE;
			base.Show(this);
			PlayerProfile profile = new PlayerProfile();
			profile = profile.LoadPlayerProfile();
			cointext.text = profile.coins.ToString();
			keytext.text = profile.playerKeys.ToString();
		}

		private void HomePage()
		{
			//Re Setting Gadget and Player 
			LagosePlayerGadgets gadgets = Listeners.instance.GetTagetClass(typeof(LagosePlayerGadgets)) as LagosePlayerGadgets;
			EventSender.SendEvent(gadgets.lagosegadget, LAGOSEGADGET.NONE);
			EventSender.SendEvent(gadgets.offcameragadget, true);

			EventSender.SendEvent(sound.soundstate, "buttonclick");
			lagosplayercontroller = Listeners.instance.GetTagetClass(typeof(LagosePlayerController)) as LagosePlayerController;
			lagosplayercontroller.playmode = PLAYMODE.NONE;
			// Saving the shared profile writes in-run changes, such as hoverboards spent, before
			// the run is abandoned.
			Listeners.instance.profile.SavePlayerProfile();
			Singleton<Displayer>.Instance.Display(typeof(Homepage));
			lagosplayercontroller.ResetPositionWithAnimation();
			Hide();
		}

		private void ResumPage()
		{
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			lagosplayercontroller.playmode = PLAYMODE.PLAY;
			// GamePlay.Show runs again on resume, which reloads the profile and resets the coin
			// and high score labels to "0".
			Singleton<Displayer>.Instance.Display(typeof(GamePlay));
			Hide();
		}
	}

}
