/*
 * Caches the GameProp found on the same object as prop, and its other overrides do nothing.
 */
using UnityEngine;

public class ObstacleDestroyObject : Base
{

    //script reference
    public GameProp prop;

    // Use this for initialization
    protected override void Start()
    {
        prop = gameObject.GetComponent<GameProp>();
    }

    /// <summary>
    /// OnEnable runs before Start, so prop is set from the first enable and refreshed on each later
    /// one.
    /// </summary>
    protected override void OnEnable()
    {
        prop = gameObject.GetComponent<GameProp>();
    }

    protected override void OnDisable()
    {

    }

    protected override void OnDestroy()
    {

    }

    public void RemovePowerup()
    {

    }
}
