/*
 * Fills a level-briefing panel with the current level's mission text. Begin starts that level in
 * career mode, fading out this panel and the main menu before destroying itself. Cancel plays a
 * slide-out animation instead.
 */
using UnityEngine;
using System.Xml.Serialization;
using UnityEngine.UI;


public class LevelObjectiveListener : MonoBehaviour
{

    public Text MissionText;
    public Text MissionText2;
    private Image[] Images;
    private Text[] Text;
    private MainMenuListener mainMenu;
    private FadeInOut fadeInOut;
    public Animator PanelAnimator;

    // Use this for initialization
    private void Awake()
    {
        fadeInOut = GameObject.FindWithTag("Referrer").GetComponent<FadeInOut>();
        mainMenu = GameObject.FindWithTag("MainMenu").GetComponent<MainMenuListener>();
        Images = GetComponentsInChildren<Image>();
        Text = GetComponentsInChildren<Text>();
        // Constants.Hurdles_per_Level is indexed by the 0-based currentLevel, so it needs an entry
        // for every level that can be selected.
        MissionText.text = Constants.Hurdles_per_Level[UserPrefs.currentLevel];
        
        // Indices 0 to 2, the first three levels, are labelled as tutorials.
        if (UserPrefs.currentLevel == 0 || UserPrefs.currentLevel == 1 || UserPrefs.currentLevel == 2) 
        {
            MissionText2.text = "Tutorial Level";
        }
        else
        {
            MissionText2.text = "Kill Fast To Earn 3 Stars";
        }
    }


    public void onBeginBtnClick()
    {
        UserPrefs.lastPlayedLevel = UserPrefs.currentLevel;
        Variables.currentModeType = Variables.ModeType.CAREERMODE;
		GameObject.FindGameObjectWithTag ("MainMenu").GetComponent<LevelSelectionMenuListener>().glowImage.enabled=false;
        SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
        fadeInOut.CrossFade(Text, Images, 0f, 0.5f);
        fadeInOut.CrossFade(mainMenu.Text, mainMenu.Images, 0f, 0.5f);
        // The one-second delay outlasts the 0.5-second fades above, so they finish before the
        // panel disappears.
        Destroy(gameObject, 1.0f);
        
    }

    public void onCancelBtnClick()
    {
        PanelAnimator.SetBool("SlideOut", true);
        // The 0.4-second delay gives the SlideOut animation time to play before the panel is
        // removed.
        Destroy(gameObject, 0.4f);
    }
}
