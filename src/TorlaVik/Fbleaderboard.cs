/*
 * Leaderboard page: Show requests the friends leaderboard when internet is available and otherwise
 * shows an ok ErrorPopup. The login button initializes Facebook when it is not initialized and
 * logs in otherwise. Home shows Homepage and hides this page.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace TorlaVik
{
    public class Fbleaderboard : TargetViewerBase<Fbleaderboard>
    {

        [SerializeField]
        private Button HomeBtn;
        [SerializeField]
        private Button fbloginbtn;
        void Start()
        {
            HomeBtn.onClick.AddListener(onHomepage);
            fbloginbtn.onClick.AddListener(FbLoginAction);
        }
        void FbLoginAction()
        {
          if(RunnerGame.Utils.IsInternetAvailable)
          {
              // When not initialized, this tap calls only CallFBInit, not FBlogin.
              if(!Invite_FR.instance.isInitialized)
              {
                Invite_FR.instance.CallFBInit();
              }else
              {
                 Invite_FR.instance.FBlogin();
              }
          }else
          {
              Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Connection ",()=>{}));
          }
        }
        protected override void Show(Fbleaderboard obj)
        {
            // Base.Show runs first, so the page is visible even when the no-internet popup
            // follows.
            base.Show(this);
            if (RunnerGame.Utils.IsInternetAvailable)
            {
                Invite_FR.instance.FriendsLeaderboard();
            }
            else
            {
                Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Available",()=>{}));
            }
        }

        void onHomepage()
        {
            
            Displayer.Instance.Display(Type.GetType("TorlaVik.Homepage"));
            Hide();
        }
    }
}
