/*
 * End-of-run page: Show fills coin and score texts from the profile, puts the player in ESCAPE
 * mode and clears the overlay. While in ESCAPE, FixedUpdate moves the player up and forward and
 * fades the overlay in, then shows the home button, which sets NONE mode and returns to Homepage.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

namespace TorlaVik
{
	public class CongratulationPage : TargetViewerBase<CongratulationPage>
	{
		[SerializeField]
		private Text totalCoin;
		[SerializeField]
		private Text bonusText;
		[SerializeField]
		private Text totalScore;
		[SerializeField]
		Button homebtn;
		[SerializeField]
		Image spriteimg;
		[SerializeField]
		GameObject patakaobject;
		float alpha;
		void Awake()
		{
			homebtn.onClick.AddListener(HomeOperation);
		}
		void HomeOperation()
		{
			Displayer.Instance.Display(Type.GetType("TorlaVik.Homepage"));
			Hide();
			patakaobject.gameObject.SetActive(false);
			EventSender.SendEvent(Listeners.instance.currentPlayerScript.playermodeaction,PLAYERMOVEMODE.NONE);
			spriteimg.color = new Color(1,1,1,1);
		}
		void FixedUpdate()
		{
			if(Listeners.instance.currentPlayerScript.PlayerMoveMode == PLAYERMOVEMODE.ESCAPE)
		    {
				// Per second this moves the player 2 up and 7.2 forward.
				Listeners.instance.currentPlayer.transform.position+= (Vector3.up+Vector3.forward*3.6f)*Time.deltaTime*2;
				// Alpha rises 0.5 per second, so it reaches 0.99 after about 2 seconds; after
				// that, each step still in ESCAPE resets the position again.
				alpha+=Time.deltaTime*0.5f;
				spriteimg.color = new Color(1,1,1,alpha);
				if(alpha>=0.99f)
				{
				Listeners.instance.currentPlayerScript.ResetPositionWithAnimation();
				homebtn.gameObject.SetActive(true);
				}
		    }
			
		}
		protected override void Show(CongratulationPage page)
		{
			base.Show(this);
			PlayerProfile prf = new PlayerProfile();
			prf =  prf.LoadPlayerProfile();
			totalCoin.text = prf.coins.ToString();
			bonusText.text = "100000";
			totalScore.text =prf.ScoreCalculation.ToString();
			patakaobject.gameObject.SetActive(true);
			EventSender.SendEvent(Listeners.instance.currentPlayerScript.playermodeaction,PLAYERMOVEMODE.ESCAPE);
			spriteimg.color = new Color(1,1,1,0);
			alpha = 0;
			homebtn.gameObject.SetActive(false);
		}
	}
}
