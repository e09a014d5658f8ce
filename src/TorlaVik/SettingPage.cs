/*
 * Drives the settings page. Start wires five buttons: tutorial reset, purchase restore, Facebook,
 * share and home. Actions that need the network check for a connection first and show an error
 * popup otherwise. Show loads the saved profile to fill the score and hides the please-wait
 * overlay. Other code can toggle that overlay by invoking plswaitactivateacion.
 */
using UnityEngine;
using TorlaVik;
using UnityEngine.UI;
using System;
using Debug = UnityEngine.Debug;
using RunnerGame;

namespace TorlaVik
{
    public class SettingPage : TargetViewerBase<SettingPage> {

        [SerializeField]
        Button ResetBtn;

        [SerializeField]
        Button RestorePurchase;

        [SerializeField]
        Button Facebook;

        [SerializeField]
        Button Share;

        [SerializeField]
        Button Homepage;

        [SerializeField]
        Text HighScore;

        [SerializeField]
        Text Score;

        LagoseSound sound;

        [SerializeField]
        RectTransform plswait;

        /// <summary>
        /// Defaults to an empty lambda so it is safe to invoke before Start adds PleaseWaitAction.
        /// </summary>
        public Action<bool> plswaitactivateacion = (a) => { };

        void Start()
        {

            ResetBtn.onClick.AddListener(ResetAction);      

            RestorePurchase.onClick.AddListener(PurchaseAction);

            Facebook.onClick.AddListener(FacebookAction);

            Share.onClick.AddListener(ShareAction);

            Homepage.onClick.AddListener(HomeAction);

			// The sound object is looked up in Start, so the button handlers depend on Start
			// having run.
			sound = Listeners.instance.GetTagetClass(Type.GetType("LagoseSound")) as LagoseSound;

            plswaitactivateacion += PleaseWaitAction;

        }
        
		private void ResetAction()
        {
			// Clearing the saved TutorialCompleted flag makes the tutorial run again, and the two
			// calls after it trigger that immediately.
			PlayerPrefs.SetInt ("TutorialCompleted", 0);
            EventSender.SendEvent<string>(sound.soundstate,"button");
			EventSender.SendEvent (DummyTrackGenerator.instance.tutorialaction);
			Tutorial tutorial = Listeners.instance.GetTagetClass(typeof(Tutorial)) as Tutorial;
			tutorial.AgainTutorialCheck ();
        }

        void PleaseWaitAction(bool obj)
        {
            plswait.gameObject.SetActive(obj);
        }

        void PurchaseAction()
        {
            if (RunnerGame.Utils.IsInternetAvailable)
                RunnerGame.Utils.RestoreProducts();
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Connection ", () => { }));
            }
            // The click sound plays whether or not the restore was attempted.
            EventSender.SendEvent<string>(sound.soundstate, "button");
        }

        void FacebookAction()
        {
            EventSender.SendEvent<string>(sound.soundstate, "button");
            if (RunnerGame.Utils.IsInternetAvailable)
            {
                // The first press only initializes the Facebook SDK; login happens on a later
                // press.
                if (!Invite_FR.instance.isInitialized)
                {
                    Invite_FR.instance.CallFBInit();
                }
                else
                    Invite_FR.instance.FBlogin();
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available ", () => { }));
            }
        }

        void ShareAction()
        {
            EventSender.SendEvent<string>(sound.soundstate, "button");
            if (RunnerGame.Utils.IsInternetAvailable)
            {
                Invite_FR.instance.ShareImage();
                // The overlay stays up until plswaitactivateacion(false) is invoked or the page is
                // shown again.
                plswait.gameObject.SetActive(true);
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available ", () => { }));
            }
        }

        protected override void Show(SettingPage page)
        {
            base.Show(this);

            PlayerProfile profile = new PlayerProfile();
            profile = profile.LoadPlayerProfile();
			Score.text = profile.ScoreCalculation.ToString ();

            // The null check lets Show run even when no overlay is assigned.
            if (plswait != null)
            {
                plswait.gameObject.SetActive(false);
            }
        }

        void HomeAction()
        {
            // Shows the home page first, then hides this page.
            Displayer.Instance.Display(Type.GetType("TorlaVik.Homepage"));
            Hide();
        }
    }
}
