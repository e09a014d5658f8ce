/*
 * Holds shared run flags read through the singleton; ChoosePlayerAction builds a run only when
 * isselected is true.
 */
using UnityEngine;

public class GameControllerStatic : Singleton<GameControllerStatic>
{
    public UIMOVEMODE currentPlayerMode;

    public bool AutoStartGame;

    public bool isselected = false;

    public SWIPEZONE zone = SWIPEZONE.NULL;
}
