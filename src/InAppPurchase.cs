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

		RunnerGame.Utils.consumeresponse += ConsumeResponseOperation;
		// Copies the Inspector value into Utils so shared purchase code reads it.
		RunnerGame. Utils.isFake = isFake;
	}

	void ConsumeResponseOperation (string obj)
	{
	}

	protected override void OnEnable ()
	{
	}

	protected override void OnDisable ()
	{
		// The handler is added only in Start, so after a disable and re-enable it stays
		// unsubscribed.
		RunnerGame.Utils.consumeresponse -= ConsumeResponseOperation;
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
