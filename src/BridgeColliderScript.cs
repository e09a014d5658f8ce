/*
 * Overrides Base's Start, OnEnable, OnDisable and OnDestroy with empty bodies that never call the
 * base versions.
 */
using UnityEngine;

public class BridgeColliderScript : Base {
	
	protected override void Start()
    {
              
    }
   
   protected override void OnEnable()
    {
    }

    protected override  void OnDisable()
    {
        
    }

    protected override void OnDestroy()
    {
    }
}
