/*
 * Survives scene loads and, while enabled, listens to Unity's log stream, passing Log, Warning and
 * Error messages to Log with a prefix. Log discards its argument, so every call, from here or from
 * other scripts, has no effect.
 */
using System;
using UnityEngine;

using TorlaVik;


public class MyDebug : Base
{
    protected override void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void HandledCallBack(string condition, string stackTrace, LogType type)
    {
        // Assert and Exception messages match no case and are dropped.
        switch (type)
        {
            case LogType.Log:
                Log("Condition " + condition);
                break;

            case LogType.Warning:
                Log("Warning " + condition);
                break;

            case LogType.Error:
                Log("Error " + condition);
                break;
        }
    }


    protected override void OnEnable()
    {
        // Subscribing in OnEnable and removing in OnDisable keeps exactly one handler while the
        // object is enabled.
        Application.logMessageReceived += HandledCallBack;
    }


    protected override void OnDisable()
    {

        Application.logMessageReceived -= HandledCallBack;
    }

    protected override void OnDestroy()
    {

    }


    public static void Log(System.Object _object)
    {
    }
}
