/*
 * Declares a page type whose behaviour all comes from TargetViewerBase.
 */
using UnityEngine;

namespace TorlaVik
{
    public class TutorialPage : TargetViewerBase<TutorialPage>
    {

    }
}
