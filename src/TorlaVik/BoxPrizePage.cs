/*
 * Shows a prize box that shrinks and then awards one random prize from an inspector list. Show
 * loads the profile, picks the prize index, resets the box and hides GamePlay. The open button
 * starts a shrinking coroutine; PrizeGiven then adds the prize to the profile and saves it, and
 * two seconds later DeadPage is shown and this page hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace TorlaVik
{

	[Serializable]
	public class RandomPrices
	{
		public string pricename;
		public int priceamount;
	}

	public class BoxPrizePage : TargetViewerBase<BoxPrizePage>
	{
		/// <summary>
		/// Starting uniform scale of the box; the shrink loop ends once the scale vector's
		/// magnitude is 1 or less.
		/// </summary>
		public const float boxscale = 300f;
		[SerializeField]
		private Image KeyImg;
		[SerializeField]
		private Image TotalCoins;
		[SerializeField]
		private GameObject PrizeBox;
		[SerializeField]
		private Button OpenPrice;
		[SerializeField]
		private List<RandomPrices> randomprices;
		[SerializeField]
		private Text keytext;
		[SerializeField]
		private Text cointext;
		[SerializeField]
		private Text topcoin;
		[SerializeField]
		private Text topkey;
		private int random;
		PlayerProfile prof;
		void Start()
		{
			OpenPrice.onClick.AddListener(OpenBox);
		}
		protected override void Show(BoxPrizePage page)
		{
			
			PrizeBox.transform.localScale = Vector3.one * boxscale;
			// Int Range excludes the upper bound, so with 4 entries random is 0 to 3.
			random = UnityEngine.Random.Range(0, randomprices.Count);
			prof = new PlayerProfile();
			prof = prof.LoadPlayerProfile();
			keytext.text = prof.playerKeys.ToString();
			cointext.text = prof.coins.ToString();
			base.Show(this);
			// Found by exact runtime type in TargetsViewer's static list, then hidden through the
			// Displayer, which matches it by reported type.
			var gameplay = TargetsViewer.GetTagetClass(Type.GetType("TorlaVik.GamePlay")) as GamePlay;
			Displayer.Instance.Hide(gameplay);
			topcoin.text = prof.coins.ToString();
			topkey.text = prof.playerKeys.ToString();
			// The prize texts stay hidden until DisplaytDeath reveals them.
			keytext.gameObject.SetActive(false);
			cointext.gameObject.SetActive(false);
			OpenPrice.gameObject.SetActive(true);
		}
		void OpenBox()
		{
			StartCoroutine(LoadPriceAmount());
			OpenPrice.gameObject.SetActive(false);
		}
		IEnumerator LoadPriceAmount()
		{
			// From 300 per axis the magnitude is about 520; each step moves the scale 5 times
			// deltaTime of the way toward 0.01, and the loop ends at magnitude 1, about 0.58 per
			// axis.
			while (PrizeBox.transform.localScale.magnitude > 1)
			{
				PrizeBox.transform.localScale = Vector3.Lerp(PrizeBox.transform.localScale, Vector3.one * 0.01f, Time.deltaTime * 5);
				yield return new WaitForSeconds(Time.deltaTime);
			}
			PrizeGiven();
		}
		void PrizeGiven()
		{
			var prize = randomprices[random];
			// KEY and KEYS both add keys; a name matching no case changes no profile field but is
			// still shown and saved.
			switch (prize.pricename)
			{
				case "KEY":
					prof.playerKeys += prize.priceamount;
					break;
				case "COIN":
					prof.coins += prize.priceamount;
					break;
				case "BOOSTER":
					prof.booster_amount += prize.priceamount;
					break;
					case "KEYS":
					prof.playerKeys += prize.priceamount;
					break;
					case "HOVERBOARD":
					prof.skateboard +=prize.priceamount;
					break;
			}
			keytext.text = prize.pricename.ToString();
			cointext.text = prize.priceamount.ToString();
			prof.SavePlayerProfile();
			topcoin.text = prof.coins.ToString();
			topkey.text = prof.playerKeys.ToString();
			StartCoroutine(DisplaytDeath());
			Listeners.instance.profile = prof;
		}
		IEnumerator DisplaytDeath()
		{
			keytext.gameObject.GetComponent<Animation>().enabled = true;
			cointext.gameObject.GetComponent<Animation>().enabled = true;
			keytext.gameObject.SetActive(true);
			cointext.gameObject.SetActive(true);

			yield return new WaitForSeconds(2);
			Displayer.Instance.Display(Type.GetType("TorlaVik.DeadPage"));
			keytext.gameObject.GetComponent<Animation>().enabled = false;
			cointext.gameObject.GetComponent<Animation>().enabled = false;
			// Sets both texts back to half scale for the next reveal.
			keytext.transform.localScale = Vector3.one*0.5f;
			cointext.transform.localScale = Vector3.one*0.5f;
			Hide();
		}
	}
}
