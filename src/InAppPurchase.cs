using UnityEngine;
using RunnerGame;
using System.Net.Sockets;
using UnityEngine.UI;


public class InAppPurchase : Base
{
	public bool isFake;
			
	public static InAppPurchase instance;

	public string[] showinappids;

	
	protected override  void Start ()
	{
		instance = this;
		showinappids = RunnerGame.Utils.inappids;
		GoogleIAB.init ("YOUR_GOOGLE_PLAY_LICENSE_KEY");
		// Requests inventory for the same id list that is copied into showinappids above.
		GoogleIAB.queryInventory(RunnerGame.Utils.inappids);

		// Copies the Inspector value into Utils so shared purchase code reads it.
		RunnerGame. Utils.isFake = isFake;
	}

	void ConsumeResponseOperation (string obj)
	{
	}

	/// <summary>
	/// A paid product is credited by the purchase state set before the purchase started.
	/// </summary>
	void PurchaseSucceededOperation (string obj)
	{
		Listeners.instance.profile = RunnerGame.Utils.SuccessBuyItem ();
	}

	protected override void OnEnable ()
	{
		RunnerGame.Utils.consumeresponse += ConsumeResponseOperation;
		GoogleIAB.purchaseSucceededEvent += PurchaseSucceededOperation;
	}

	protected override void OnDisable ()
	{
		// The handlers are added again on the next enable.
		RunnerGame.Utils.consumeresponse -= ConsumeResponseOperation;
		GoogleIAB.purchaseSucceededEvent -= PurchaseSucceededOperation;
	}

	protected override void OnDestroy ()
	{
	}

	public void PurchaseProduct ()
	{
		RunnerGame.Utils.currentid = RunnerGame.Utils.BuyItembyState ();
		GoogleIAB.purchaseProduct (RunnerGame. Utils.BuyItembyState());
	}
}
