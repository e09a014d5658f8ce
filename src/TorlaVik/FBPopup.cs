/*
 * Popup whose Facebook button calls Invite_FR.FBlogin when RunnerGame.Utils reports internet and
 * otherwise shows an ok ErrorPopup; close hides it.
 */
using UnityEngine;
using UnityEngine.UI;


namespace TorlaVik
{
	public class FBPopup : TargetViewerBase<FBPopup>
	{
		[SerializeField]
		Button facebookbutton;
		[SerializeField]
		Button closebutton;

		/// <summary>
		/// Overrides Viewer.Awake without calling base, so CheckToHide first runs on Show or Hide.
		/// </summary>
		protected override void Awake()
		{
			facebookbutton.onClick.AddListener(FacebookOperation);
			closebutton.onClick.AddListener(CloseOperation);
		}

		void FacebookOperation()
		{
		  if(RunnerGame.Utils.IsInternetAvailable)
		  {
			  Invite_FR.instance.FBlogin();
		  }
		  else
		  {
			  Displayer.Instance.Display(new ErrorPopup.PopupData("No Internet Connection ",()=>{}));
		  }
		}
		void CloseOperation()
		{
			Hide();
		}
	}
}
