/*
 * Registers itself as the static instance when Start runs; Display and the lifecycle overrides
 * have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUIController : Base
{

    public static GameUIController instance = null;
    // Use this for initialization
    protected override void Start()
    {
        instance = this;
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

    public void Display()
    {
    }
}
