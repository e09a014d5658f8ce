/*
 * Runs the pause menu. Each time it is enabled it shows coins and score from GameController's
 * profile and rebinds the Home and Resume buttons. Resume hides every panel in
 * buttonScript.instance except the gameplay UI and clears the controller's pause flag. Home clears
 * the tracks and spawned objects, shows only the main page, and drops GameController's player
 * controller reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePage : MonoBehaviour
{
    [SerializeField]
    Text cointext;
    [SerializeField]
    Text scoretext;
    [SerializeField]
    Button homebutton;
    [SerializeField]
    Button resumebutton;

    /// <summary>
    /// Listeners are cleared and added on every enable, so each button keeps one handler.
    /// </summary>
    void OnEnable()
    {
        PlayerProfile profile = new PlayerProfile();
        profile = profile.LoadPlayerProfile();
        // Without a GameController instance or profile, the labels keep whatever text they showed
        // before.
        if (GameController.instance != null && GameController.instance.profile != null)
        {
            cointext.text = GameController.instance.profile.coins.ToString();
            scoretext.text = GameController.instance.profile.playerscore.ToString();
        }
        homebutton.onClick.RemoveAllListeners();
        resumebutton.onClick.RemoveAllListeners();
        homebutton.onClick.AddListener(HomeOperation);
        resumebutton.onClick.AddListener(ResumeOperation);
    }

    void ResumeOperation()
    {
        // Every panel is set explicitly, so the result does not depend on which panels were open
        // before.
        buttonScript.instance.pausepage.SetActive(false);
        buttonScript.instance.game_play_UI.SetActive(true);
        buttonScript.instance.Setting_page.SetActive(false);
        buttonScript.instance.inAppPanel.SetActive(false);
        buttonScript.instance.optionpanel.SetActive(false);
        buttonScript.instance.mainPage.SetActive(false);
        buttonScript.instance.characterPanel.SetActive(false);
        buttonScript.instance.boardPanel.SetActive(false);
        buttonScript.instance.loosepanel.SetActive(false);
        buttonScript.instance.scorepanel.SetActive(false);
        buttonScript.instance.storePanel.SetActive(false);
        buttonScript.instance.mysteryBoxPanel.SetActive(false);
        buttonScript.instance.leaderBoardPanel.SetActive(false);
        // This requires GameController.instance.playercontroller to be set. Home sets it to null,
        // so it must be assigned again before Resume can be used.
        GameController.instance.playercontroller.isPauseMode = false;
    }

    void HomeOperation()
    {
        if (GameController.instance != null)
        {
            // The tracks and spawned objects are cleared before the panels switch, and only when a
            // GameController exists.
            GameController.instance._trackgenerator.ClearAllTracks();
            GameController.instance.obscoinpowerupscript.ClearAllGameObjects();
        }

        buttonScript.instance.pausepage.SetActive(false);
        buttonScript.instance.game_play_UI.SetActive(false);
        buttonScript.instance.Setting_page.SetActive(false);
        buttonScript.instance.inAppPanel.SetActive(false);
        buttonScript.instance.optionpanel.SetActive(false);
        buttonScript.instance.mainPage.SetActive(true);
        buttonScript.instance.characterPanel.SetActive(false);
        buttonScript.instance.boardPanel.SetActive(false);
        buttonScript.instance.loosepanel.SetActive(false);
        buttonScript.instance.scorepanel.SetActive(false);
        buttonScript.instance.storePanel.SetActive(false);
        buttonScript.instance.mysteryBoxPanel.SetActive(false);
        buttonScript.instance.leaderBoardPanel.SetActive(false);
        // Clearing the reference leaves code that reads playercontroller after Home,
        // ResumeOperation included, depending on a new controller being assigned first.
        GameController.instance.playercontroller = null;
    }
}
