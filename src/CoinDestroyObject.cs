/*
 * Its lifecycle callbacks do nothing; DestroyBehindCoin passes this object to DestroyCoin on
 * GameController.instance.obscoinpowerupscript.
 */
using UnityEngine;

public class CoinDestroyObject : Base {

	protected override void Start() 
	{

	}

	protected override void OnEnable() 
	{
		
		
	}
	
	protected override void OnDisable() 
	{
		
	}
	
	protected override void OnDestroy() 
	{
		
	}

	/// <summary>
	/// Destroies the behind coin.
	/// </summary>
	public void DestroyBehindCoin()
	{
		GameController.instance.obscoinpowerupscript.DestroyCoin(this.gameObject);
	}
	
}
