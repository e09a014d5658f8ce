/*
 * Concrete Base subclass whose four required Unity lifecycle callbacks all do nothing.
 */
using UnityEngine;


public class AnimationController : Base {
	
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
}
