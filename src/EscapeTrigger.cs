/*
 * On the first player contact, ends play: it hides the GamePlay view, bumps the displayer's
 * LastCounter, saves the profile with map level 20, then shows the congratulation page.
 */
using UnityEngine;
using TorlaVik;

/// <summary>
/// Escape trigger.
/// </summary>
public class EscapeTrigger : MonoBehaviour {

	[SerializeField]
	GameObject effects ;

	private bool isspawn ;

	void Start()
	{
		
	}

	void OnTriggerEnter(Collider cold)
	{
		if(cold.transform.tag == "Player" && !isspawn)
		{
			// Set at once so that later trigger hits on this object do nothing.
			isspawn = true;
			
			GamePlay gameplay = TargetsViewer.GetTagetClass(typeof(TorlaVik.GamePlay)) as GamePlay;
			Singleton<Displayer>.Instance.Hide(gameplay);
			Singleton<Displayer>.Instance.LastCounter++;
			
			// Only the first completion grants the 100000 coins, because the flag is then 1 and
			// saved.
			if (Listeners.instance.profile.alllevelcompleted == 0)
			{
				Listeners.instance.profile.alllevelcompleted = 1;
				Listeners.instance.profile.coins += 100000;
				Listeners.instance.profile.SavePlayerProfile ();


			}
			Listeners.instance.profile.maplevel = 20;
			Listeners.instance.profile.SavePlayerProfile ();
			// Shown after the saves, since the page reads the saved profile.
			Singleton<Displayer>.Instance.Display(typeof(TorlaVik.CongratulationPage));

		}
	}
}
