/*
 * Page shown when a run ends: Show fills key, coin and score texts from the saved profile and the
 * run coin text from the player controller. Home resets animation and position and shows Homepage.
 * Play resets position and calls Homepage.PlayTapOperation. The add button opens StorePage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

namespace TorlaVik
{
	public class DeadPage : TargetViewerBase<DeadPage>
	{

		[SerializeField]
		private Button Homepage;
		[SerializeField]
		private Button Play;

		[SerializeField]
		private Image Key;
		[SerializeField]
		private Image TotalCoins;
		[SerializeField]
		private Text RunScore;
		[SerializeField]
		private Button Add;
		[SerializeField]
		private Image Coins;

		[SerializeField]
		Text keytext, cointext, scoreText, currentcoin;


		LagoseSound sound;
		void Start()
		{

			Homepage.onClick.AddListener(OnHomepage);
			Play.onClick.AddListener(StartPlay);
			Add.onClick.AddListener(OverallCoins);
			// Sound is set only here, and every button handler uses it.
			sound =Listeners.instance.GetTagetClass(Type.GetType("LagoseSound")) as LagoseSound;
			currrentcoinaction+=SetCurrentCoin;
		}
		/// <summary>
		/// Start adds SetCurrentCoin; invoking this before Start runs only the empty lambda.
		/// </summary>
		public Action<int> currrentcoinaction = (a) => { };
		void SetCurrentCoin(int coinamount)
		{
			currentcoin.text = coinamount.ToString();
		}
		void OnHomepage()
		{
			var playeranim = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerAnimation")) as LagosePlayerAnimation;
			var playercontroller = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerController")) as LagosePlayerController;
			EventSender.SendEvent(playeranim.lagosaniimationmode, LAGOSEANIMATIONS.RUN);
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			Displayer.Instance.Display(Type.GetType("TorlaVik.Homepage"));
			playercontroller.ResetPositionWithAnimation();
			Hide();
		}
		protected override void Show(DeadPage page)
		{
			PlayerProfile prf = new PlayerProfile();
			prf = prf.LoadPlayerProfile();
			keytext.text = prf.playerKeys.ToString();
			cointext.text = prf.coins.ToString();
			var playerscript = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerController")) as LagosePlayerController;
			// Unlike cointext, which shows the saved profile total, this shows the controller's
			// gameplaypoints count.
			currentcoin.text = playerscript.gameplaypoints.localcoinamount.ToString();
			scoreText.text = prf.ScoreCalculation.ToString();
			// Base.Show runs last, so the texts are filled before the page is activated.
			base.Show(this);
		}

		void StartPlay()
		{
			var playercontroller = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerController")) as LagosePlayerController;
			playercontroller.ResetPositionWithAnimation();
			// Found by exact runtime type in TargetsViewer's static list, so Homepage must be
			// listed there.
			var homepage = TargetsViewer.GetTagetClass(Type.GetType("TorlaVik.Homepage")) as Homepage;
			homepage.PlayTapOperation();
			Hide();
		}

		void OverallCoins()
		{
			var playercontroller = Listeners.instance.GetTagetClass(Type.GetType("LagosePlayerController")) as LagosePlayerController;
			EventSender.SendEvent(sound.soundstate, "buttonclick");
			// The store's home button leads home, where Homepage hides this page; the next run
			// starts from the reset position.
			Displayer.Instance.Display(Type.GetType("TorlaVik.StorePage"));
			playercontroller.ResetPositionWithAnimation();
		}
	}
}
