/*
 * The same script sits on several buttons of a settings panel, and each instance acts by its
 * GameObject name: SoundToggle, MusicToggle, RecordingToggle or btn_Cancel. Start finds or creates
 * the Referrer object that supplies sprites and fades the parent panel in. Only the btn_Cancel
 * instance then syncs both toggle sprites and SoundManager to the saved preferences. Each toggle
 * flips its UserPrefs flag, updates its sprite and SoundManager where relevant, and saves.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class LevelSettingsListener : MonoBehaviour
{
    private GameObject btnMusic;
    private GameObject btnSound;
    private ReferenceScript references;
    private Image[] Images;
    private Text[] Text;
    private FadeInOut fadeInOut;

    void Start()
	{
        // Creates the Referrer object from Resources when the scene has none, so GetSprite calls
        // below have a source.
        if (GameObject.FindWithTag("Referrer") == null)
        {
            GameObject ref_GO = (GameObject)Instantiate(Resources.Load("Referrer"));
            references = ref_GO.GetComponent<ReferenceScript>();
        }
        else
            references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
        // Taken from the parent so the whole panel fades, not just this button.
        Images = transform.parent.GetComponentsInChildren<Image>();
        Text = transform.parent.GetComponentsInChildren<Text>();
        fadeInOut = GameObject.FindWithTag("Referrer").GetComponent<FadeInOut>();
        fadeInOut.CrossFade(Text, Images, 0f, 0);
        fadeInOut.CrossFade(Text, Images, 1f, 0.5f);
        // The toggle buttons are found by tag; SetSound and SetMusic use these references to swap
        // sprites.
        btnMusic = GameObject.FindWithTag("btnMusic");
        btnSound = GameObject.FindWithTag("btnSound");

        // Limiting the sync to one instance keeps it from repeating once for each button in the
        // panel.
        if (gameObject.name.Equals("btn_Cancel"))
        {
            SingeltonBase<SubMenuManager>.Instance.EnableBackground();
            if (!UserPrefs.isSound)
            {
                btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
                SingeltonBase<SoundManager>.Instance.MuteSound();
            }
            else
            {
                btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
                SingeltonBase<SoundManager>.Instance.UnMuteSound();
            }

            if (!UserPrefs.isMusic)
            {
                btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
                SingeltonBase<SoundManager>.Instance.MuteMusic();
            }
            else
            {
                btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
                SingeltonBase<SoundManager>.Instance.UnMuteMusic();
            }
        }
    }
    public void BtnOnClick()
    {
        if (gameObject.name.Equals("SoundToggle"))
        {
            // Plays only the click sound; the game state is not changed.
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetSound();
        }

        else if(gameObject.name.Equals("MusicToggle"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetMusic();
        }

        else if (gameObject.name.Equals("RecordingToggle"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SetRecording();
        }

        else if (gameObject.name.Equals("btn_Cancel"))
        {
            Close();
        }
    }

	/// <summary>
	/// Flips the sound preference, shows the matching sprite and applies it to SoundManager, then
	/// saves.
	/// </summary>
	public void SetSound()
	{
        if (UserPrefs.isSound)
		{
            UserPrefs.isSound = false;
            btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-off");
            SingeltonBase<SoundManager>.Instance.MuteSound();
		}
		else{
            UserPrefs.isSound = true;
            btnSound.GetComponent<Image>().sprite = references.GetSprite("sound-on");
            SingeltonBase<SoundManager>.Instance.UnMuteSound();
        }
        UserPrefs.Save();
	}
  
	/// <summary>
	/// Works like SetSound for music.
	/// </summary>
	public void SetMusic()
	{
        if (UserPrefs.isMusic)
		{
            UserPrefs.isMusic = false;
            btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-off");
            SingeltonBase<SoundManager>.Instance.MuteMusic();
        }
		else{
            UserPrefs.isMusic = true;
            btnMusic.GetComponent<Image>().sprite = references.GetSprite("music-on");
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        UserPrefs.Save();
	}

	/// <summary>
	/// Flips only the stored flag; there is no sprite or audio change.
	/// </summary>
	public void SetRecording()
	{
        if (UserPrefs.recordEnabled)
		{
            UserPrefs.recordEnabled = false;
		}
		else{
            UserPrefs.recordEnabled = true;
		}
        UserPrefs.Save();
	}

	/// <summary>
	/// Removes the panel by tag and returns to the main menu state.
	/// </summary>
	public void Close()
	{
        Destroy(GameObject.FindWithTag("LevelSettings"));
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
    }
}
