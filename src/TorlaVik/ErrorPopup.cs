/*
 * Message popup whose target is a PopupData: the two-action constructor makes a yes/no popup and
 * the one-action constructor an ok popup, with unused actions set to null. Show sets the text,
 * rebinds the buttons for the mode and keeps the data, so each button runs its action through
 * EventSender and then hides.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace TorlaVik
{
	public class ErrorPopup : TargetViewerBase<ErrorPopup.PopupData>
	{
		
		public sealed class PopupData
		{
			private string message;
			public readonly Action yesaction =()=> { };
			   public readonly Action noaction = () => { };
			public readonly Action okaction = () => { };

			public PopupData(string msg, Action yesaction, Action noaction)
			{
				message = msg;
				this.yesaction = yesaction;
				this.noaction = noaction;
				// A null okaction is what marks yes/no mode in Show.
				okaction = null;
			}


			public PopupData(string msg, Action okaction)
			{
				message = msg;
				yesaction = null;
				noaction = null;
				this.okaction = okaction;
			}
			public string Message
			{
				get
				{
					return message;
				}
			}
		}

	
		
		[SerializeField]
		private Button yesbutton;
		[SerializeField]
		private Button nobutton;
		[SerializeField]
		private Button okbutton;
		[SerializeField]
		private Text titletext;

		PopupData pop;
		
		protected override void Show(PopupData popupdata)
		{
			titletext.text = popupdata.Message;
			// Clearing first keeps a reshown popup from stacking its handlers and running them
			// twice.
			yesbutton.onClick.RemoveAllListeners();
			nobutton.onClick.RemoveAllListeners();
			okbutton.onClick.RemoveAllListeners();
			// Yes/no mode hides ok and turns yes and no back on, which an earlier ok popup turned
			// off.
			if (popupdata.yesaction != null)
			{
				okbutton.gameObject.SetActive(false);
				yesbutton.gameObject.SetActive(true);
				nobutton.gameObject.SetActive(true);
				yesbutton.onClick.AddListener(YesButtonAction);
				nobutton.onClick.AddListener(NoButtonAction);
			}
			// If the yes/no constructor got a null yesaction, neither branch runs and the buttons
			// keep their previous visibility.
			if (popupdata.okaction != null)
			{
				okbutton.onClick.AddListener(OkButtonAction);
			    yesbutton.gameObject.SetActive(false);
			    nobutton.gameObject.SetActive(false);
			    okbutton.gameObject.SetActive(true);
			}
			base.Show(popupdata);

			// Target holds the popupdata just stored by base.Show; the button handlers read it
			// through pop.
			pop = Target;
		}
		void NoButtonAction()
		{
			EventSender.SendEvent(pop.noaction);
			Hide();
		}
		void YesButtonAction()
		{
			EventSender.SendEvent(pop.yesaction);
			Hide();
		}

		void OkButtonAction()
		{
			EventSender.SendEvent(pop.okaction);
			Hide();
		}
	}
}
