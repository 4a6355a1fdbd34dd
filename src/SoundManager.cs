/*
 * Plays all game audio from one object that persists across scenes: music runs on this object's
 * own AudioSource, and separate sources carry effects, rain, run/walk/swim sounds and a health
 * sound. Most effects go through PlaySound, which reads the current sound state from the
 * GameManager singleton and plays the matching clip as a one-shot on gamePlayEffectsSource. The
 * numbered play* methods do the same for small groups of clips chosen by an int ID. Start picks
 * and starts the music, then applies the saved sound and music settings from UserPrefs. Effects
 * and music are muted separately: the effect side covers four source fields, the music side only
 * this object's AudioSource.
 */
#region

using UnityEngine;

#endregion

/// <summary>
/// Derives from SingeltonBase&lt;SoundManager&gt;; the code below reaches GameManager through the
/// Instance property of the same base type.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
    /// <summary>
    /// Clips are public fields, so Unity serializes them. None are assigned in this class, so each
    /// one has to be set on the component for its play call to produce a sound.
    /// </summary>
    public AudioClip levelUpSound;
    public AudioClip buttonClickSound;
    public AudioClip menuBGSound;
    public AudioClip gamePlayBGSound;
    public AudioClip levelCompleteSound;
    public AudioClip levelFailSound;
    public AudioClip upgradeSound;
    public AudioClip screamSound;
    public AudioClip grabEatSound;
    public AudioClip shootingSound;
    public AudioClip catchThiefSound;
    public AudioClip barkingSound;
    public AudioClip blastSound;
    public AudioClip screamHelpSound;
    public AudioClip scannerBeepSound;
    public AudioClip countdownSound;
    public AudioClip threeSound;
    public AudioClip twoSound;
    public AudioClip oneSound;
    public AudioClip goSound;
    public AudioClip doorOpen;
    public AudioClip audienceCheer;
    public AudioClip beagleSound;
    public AudioClip fireBreathSound;
    public AudioClip fireBallSound;
    public AudioClip enemyDragonSound;
    public AudioClip monsterSound;
    public AudioClip archersSound;
    public AudioClip monsterDeathSound;
    public AudioClip archersDeathSound;
    public AudioClip swordHitSound;
    public AudioClip fireballhitSound;
    public AudioClip weaponHitSound;
    public AudioClip weaponShootSound;
    public AudioClip explosionSound;
    public AudioClip enemyDragonDeathSound;
    public AudioClip playerDragonDeathSound;
    public AudioClip enemyDragonHitSound;
    public AudioClip monsterHitSound;
    public AudioClip monsterGrowlSound;
    public AudioClip dragonGrowlSound;
    public AudioClip starsFillSound;
    public AudioClip nightBGSound;
    public AudioClip thunderSound;
    public AudioClip rainSound;

    public AudioClip meow;
    public AudioClip eat;
    public AudioClip playerRunSound;
    public AudioClip attackSound;
    public AudioClip waterSplashSound;
    public AudioClip hitSound;
    public AudioClip runSound;
    public AudioClip swimSound;
    public AudioClip neighSound;
    public AudioClip runFastSound;
    public AudioClip walkSound;

    public AudioClip man;
    public AudioClip boy;
    public AudioClip girl;

    public AudioClip coin1;
    public AudioClip coin2;
    public AudioClip coin3;
    public AudioClip gem;
    public AudioClip decorationProp;

    public AudioClip sheep;
    public AudioClip deer;
    public AudioClip chicken;
    public AudioClip pig;

    public AudioClip humanDeath;
    public AudioClip DeathOfSheep;
    public AudioClip DeathOfCow;
    public AudioClip DeathOfChicken;
    public AudioClip DeathOfGoat;
    public AudioClip DeathOfDeer;
    public AudioClip challengeArea;

    /// <summary>
    /// Separate sources let long or continuous sounds run alongside one-shot effects. The music
    /// does not play on any of these fields but on the AudioSource fetched from this object with
    /// GetComponent.
    /// </summary>
    public AudioSource gamePlayEffectsSource;
    public AudioSource BackgroundSoundSource;
    public AudioSource rainthunderSoundSource;
    public AudioSource runSoundSource;
    public AudioSource healthSoundSource;
    /// <summary>
    /// Picks the music Start begins with: true starts the menu music, false starts the gameplay
    /// music.
    /// </summary>
    public bool isDualSound;
    /// <summary>
    /// Records which of the two background clips Start selected.
    /// </summary>
    private bool isGamePlaySound;


    private void Start()
    {
        // Keeps this object, and with it the music source, alive across scene loads, so the music
        // carries on through level changes.
        DontDestroyOnLoad(this);
        if (isDualSound)
        {
            GetComponent<AudioSource>().clip = menuBGSound;
            isGamePlaySound = false;
        }
        else
        {
            GetComponent<AudioSource>().clip = gamePlayBGSound;
            isGamePlaySound = true;
        }

        // Calls Play only when the source is idle, so a source that is already playing is not
        // restarted from the beginning.
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }


        // The saved settings are applied after playback starts. A user who turned music off
        // therefore gets a muted source that keeps playing, and UnMuteMusic brings it back without
        // restarting it.
        if (!UserPrefs.isSound) MuteSound();
        if (!UserPrefs.isMusic) MuteMusic();
    }

    /// <summary>
    /// Maps 0 to meow and 1 to eat; any other ID plays nothing. PlayOneShot layers the clip over
    /// whatever the effects source is already playing.
    /// </summary>
    public void playCatSound(int soundEffectID)
    {
        switch (soundEffectID)
        {
            case 0:
                gamePlayEffectsSource.PlayOneShot(meow);
                break;
            case 1:
                gamePlayEffectsSource.PlayOneShot(eat);
                break;
        }
    }

    /// <summary>
    /// 0 plays man, 1 boy and 2 girl; other IDs are ignored.
    /// </summary>
    public void playHumanSound(int soundEffectID)
    {
        switch (soundEffectID)
        {
            case 0:
                gamePlayEffectsSource.PlayOneShot(man);
                break;
            case 1:
                gamePlayEffectsSource.PlayOneShot(boy);
                break;
            case 2:
                gamePlayEffectsSource.PlayOneShot(girl);
                break;
        }
    }

    /// <summary>
    /// IDs 0 to 2 pick one of the three coin clips, 3 the gem and 4 the decoration prop; anything
    /// else is silent.
    /// </summary>
    public void playCollectibleSound(int soundEffecID)
    {
        switch (soundEffecID)
        {
            case 0:
                gamePlayEffectsSource.PlayOneShot(coin1);
                break;
            case 1:
                gamePlayEffectsSource.PlayOneShot(coin2);
                break;
            case 2:
                gamePlayEffectsSource.PlayOneShot(coin3);
                break;
            case 3:
                gamePlayEffectsSource.PlayOneShot(gem);
                break;
            case 4:
                gamePlayEffectsSource.PlayOneShot(decorationProp);
                break;
        }
    }


    /// <summary>
    /// Plays hitSound only while the effects source is idle, so a burst of breaks produces one
    /// sound instead of several overlapping ones.
    /// </summary>
    public void playBreakableSound(int soundEffectID)
    {
        if (!gamePlayEffectsSource.isPlaying)
            gamePlayEffectsSource.PlayOneShot(hitSound);

    }

    /// <summary>
    /// IDs 0 to 4 select the sheep, cow, chicken, goat and deer death clips. Each case plays only
    /// if the effects source is idle, so a death sound is dropped rather than layered when another
    /// effect is still sounding.
    /// </summary>
    public void playAnimalSound(int soundEffectID)
    {
        switch (soundEffectID)
        {
            case 0:

                if (!gamePlayEffectsSource.isPlaying)
                    gamePlayEffectsSource.PlayOneShot(DeathOfSheep);

                break;
            case 1:

                if (!gamePlayEffectsSource.isPlaying)
                    gamePlayEffectsSource.PlayOneShot(DeathOfCow);

                break;
            case 2:

                if (!gamePlayEffectsSource.isPlaying)
                    gamePlayEffectsSource.PlayOneShot(DeathOfChicken);

                break;
            case 3:

                if (!gamePlayEffectsSource.isPlaying)
                    gamePlayEffectsSource.PlayOneShot(DeathOfGoat);

                break;
            case 4:

                if (!gamePlayEffectsSource.isPlaying)
                    gamePlayEffectsSource.PlayOneShot(DeathOfDeer);

                break;
        }
    }

    public void playSpellStartSound(int soundEffectID)
    {
    }

    public void playSpellEndSound(int soundEffectID)
    {
    }

    public void playNonLivingSound(int soundEffectID)
    {
    }

    public void playOtherSound(int soundEffectID)
    {
    }

    /// <summary>
    /// Takes no argument: the sound comes from GameManager's current sound state, so that state has
    /// to be set before each call. Calling twice without changing it plays the same sound twice.
    /// States without a case here, such as MENUSOUND, do nothing.
    /// </summary>
    public void PlaySound()
    {
        switch (SingeltonBase<GameManager>.Instance.GetSoundState())
        {
            case GameManager.SoundState.HUMANKILLSOUND:
                humanDeathSound();
                break;

            case GameManager.SoundState.BUTTONCLICKSOUND:
                ButtonClickSound();
                break;

            // Mute and unmute states share this entry point with the effects, so a settings toggle
            // works by setting the state and then calling PlaySound.
            case GameManager.SoundState.MUTESOUND:
                MuteSound();
                break;

            case GameManager.SoundState.UNMUTESOUND:
                UnMuteSound();
                break;

            case GameManager.SoundState.MUTEMUSIC:
                MuteMusic();
                break;

            case GameManager.SoundState.UNMUTEMUSIC:
                UnMuteMusic();
                break;

            case GameManager.SoundState.LEVELUPSOUND:
                gamePlayEffectsSource.PlayOneShot(levelUpSound);
                break;

            case GameManager.SoundState.PLAYERRUNSOUND:
                gamePlayEffectsSource.PlayOneShot(playerRunSound);
                break;

            case GameManager.SoundState.PLAYERATTACKSOUND:
                gamePlayEffectsSource.PlayOneShot(attackSound);
                break;

            // DIGSOUND is matched but plays nothing, so it behaves like a state with no case.
            case GameManager.SoundState.DIGSOUND:
                break;

            case GameManager.SoundState.WATERSPLASHSOUND:
                gamePlayEffectsSource.PlayOneShot(waterSplashSound);
                break;


            // Unlike the other cases, the scream replaces the effects source's clip and uses Play,
            // and only when the source is idle, so a second scream request while one is sounding
            // is dropped. Because the source's clip is now screamSound, any later plain Play on
            // this source would replay the scream.
            case GameManager.SoundState.SCREAMSOUND:
                if (gamePlayEffectsSource.isPlaying == false)
                {
                    gamePlayEffectsSource.clip = screamSound;
                    gamePlayEffectsSource.Play();
                }
                break;


            case GameManager.SoundState.HITSOUND:
                gamePlayEffectsSource.PlayOneShot(hitSound);
                break;


            case GameManager.SoundState.UPGRADESOUND:
                gamePlayEffectsSource.PlayOneShot(upgradeSound);
                break;


            case GameManager.SoundState.THUNDERSOUND:
                gamePlayEffectsSource.PlayOneShot(thunderSound);
                break;


            // Rain runs on its own source and also lowers the music volume; see playRainSound.
            case GameManager.SoundState.RAINSOUND:
                playRainSound();
                break;


            case GameManager.SoundState.LEVELCOMPLETIONSOUND:
                gamePlayEffectsSource.PlayOneShot(levelCompleteSound);
                break;

            case GameManager.SoundState.LEVELFAIL:
                gamePlayEffectsSource.PlayOneShot(levelFailSound);
                break;

            case GameManager.SoundState.GRABEATSOUND:
                gamePlayEffectsSource.PlayOneShot(grabEatSound);
                break;


            case GameManager.SoundState.NEIGHSOUND:
                gamePlayEffectsSource.PlayOneShot(neighSound);
                break;


            case GameManager.SoundState.RUNFAST:
                gamePlayEffectsSource.PlayOneShot(runFastSound);
                break;


            case GameManager.SoundState.SHOOTING:
                gamePlayEffectsSource.PlayOneShot(shootingSound);
                break;


            case GameManager.SoundState.GOANDCATCHTHEM:
                gamePlayEffectsSource.PlayOneShot(catchThiefSound);
                break;

            case GameManager.SoundState.BARK:
                gamePlayEffectsSource.PlayOneShot(barkingSound);
                break;

            case GameManager.SoundState.BLAST:
                gamePlayEffectsSource.PlayOneShot(blastSound);
                break;

            case GameManager.SoundState.GOSOUND:
                gamePlayEffectsSource.PlayOneShot(goSound);
                break;

            case GameManager.SoundState.COUNTDOWN:
                gamePlayEffectsSource.PlayOneShot(countdownSound);
                break;

            case GameManager.SoundState.THREE:
                gamePlayEffectsSource.PlayOneShot(threeSound);
                break;

            case GameManager.SoundState.TWO:
                gamePlayEffectsSource.PlayOneShot(twoSound);
                break;

            case GameManager.SoundState.ONE:
                gamePlayEffectsSource.PlayOneShot(oneSound);
                break;


            case GameManager.SoundState.DOOROPENING:
                gamePlayEffectsSource.PlayOneShot(doorOpen);
                break;

            case GameManager.SoundState.SCREAMHELP:
                gamePlayEffectsSource.PlayOneShot(screamHelpSound);
                break;

            case GameManager.SoundState.BEEPSOUND:
                gamePlayEffectsSource.PlayOneShot(scannerBeepSound);
                break;

            case GameManager.SoundState.AUDIENCECHEER:
                gamePlayEffectsSource.PlayOneShot(audienceCheer);
                break;

            case GameManager.SoundState.BEAGLESOUND:
                gamePlayEffectsSource.PlayOneShot(beagleSound);
                break;

            case GameManager.SoundState.FIREBREATHSOUND:
                gamePlayEffectsSource.PlayOneShot(fireBreathSound);
                break;

            case GameManager.SoundState.FIREBALLSOUND:
                gamePlayEffectsSource.PlayOneShot(fireBallSound);
                break;
            
            case GameManager.SoundState.FIREBALLHITSOUND:
                gamePlayEffectsSource.PlayOneShot(fireballhitSound);
                break;

            case GameManager.SoundState.WEAPONHITSOUND:
                gamePlayEffectsSource.PlayOneShot(weaponHitSound);
                break;

            case GameManager.SoundState.WEAPONSHOOTSOUND:
                gamePlayEffectsSource.PlayOneShot(weaponShootSound);
                break;

            case GameManager.SoundState.EXPLOSIONSOUND:
                gamePlayEffectsSource.PlayOneShot(explosionSound);
                break;

            case GameManager.SoundState.MONSTERSOUND:
                gamePlayEffectsSource.PlayOneShot(monsterSound);
                break;

            case GameManager.SoundState.ARCHERSOUND:
				gamePlayEffectsSource.PlayOneShot(archersSound);
                break;

            case GameManager.SoundState.SWORDHITSOUND:
                gamePlayEffectsSource.PlayOneShot(swordHitSound);
                break;

            case GameManager.SoundState.ARCHERDEATHSOUND:
				gamePlayEffectsSource.PlayOneShot(archersDeathSound);
                break;

            case GameManager.SoundState.MONSTERDEATHSOUND:
                gamePlayEffectsSource.PlayOneShot(monsterDeathSound);
                break;

            case GameManager.SoundState.ENEMYDRAGONDEATHSOUND:
                gamePlayEffectsSource.PlayOneShot(enemyDragonDeathSound);
                break;

            case GameManager.SoundState.PLAYERDEATHSOUND:
                gamePlayEffectsSource.PlayOneShot(playerDragonDeathSound);
                break;

            case GameManager.SoundState.MONSTERHITSOUND:
                gamePlayEffectsSource.PlayOneShot(monsterHitSound);
                break;

            case GameManager.SoundState.ENEMYDRAGONHITSOUND:
                gamePlayEffectsSource.PlayOneShot(enemyDragonHitSound);
                break;

            case GameManager.SoundState.DRAGONGROWL:
                gamePlayEffectsSource.PlayOneShot(dragonGrowlSound);
                break;

            case GameManager.SoundState.MONSTERGROWL:
                gamePlayEffectsSource.PlayOneShot(monsterGrowlSound);
                break;

            case GameManager.SoundState.STARSFILLSOUND:
                gamePlayEffectsSource.PlayOneShot(starsFillSound);
                break;
        }
    }

    /// <summary>
    /// Switches the music only for MENUSOUND or GAMEPLAYSOUND; any other state leaves it unchanged.
    /// Play restarts the clip from its beginning even if that same clip was already playing.
    /// </summary>
    public void setGameLevelSounds(GameManager.SoundState soundState)
    {
        if (soundState == GameManager.SoundState.MENUSOUND)
            PlayMenuBGSound();
        else if (soundState == GameManager.SoundState.GAMEPLAYSOUND)
            PlayGamePlaySound();
    }


    private void ButtonClickSound()
    {
        gamePlayEffectsSource.PlayOneShot(buttonClickSound);
    }

    private void humanDeathSound()
    {
        gamePlayEffectsSource.PlayOneShot(humanDeath);
    }

    /// <summary>
    /// Mutes the four effect-side sources but not this object's own AudioSource, so the music keeps
    /// playing; MuteMusic is the separate switch for that.
    /// </summary>
    public void MuteSound()
    {
        BackgroundSoundSource.mute = true;
        gamePlayEffectsSource.mute = true;
        runSoundSource.mute = true;
        healthSoundSource.mute = true;
    }

    /// <summary>
    /// Reverses MuteSound for the same four sources and leaves the music's mute state as it was.
    /// </summary>
    public void UnMuteSound()
    {
        BackgroundSoundSource.mute = false;
        gamePlayEffectsSource.mute = false;
        runSoundSource.mute = false;
        healthSoundSource.mute = false;
    }

    /// <summary>
    /// Touches only the music source on this object.
    /// </summary>
    public void MuteMusic()
    {
        GetComponent<AudioSource>().mute = true;
    }

    public void UnMuteMusic()
    {
        GetComponent<AudioSource>().mute = false;
    }

    /// <summary>
    /// Silences everything except gamePlayEffectsSource, so one-shot effects stay audible.
    /// UnMuteMusic restores only the music source; UnMuteSound is needed to bring back the other
    /// three.
    /// </summary>
    public void muteMusicExceptEffectSource()
    {
        GetComponent<AudioSource>().mute = true;
        BackgroundSoundSource.mute = true;
        runSoundSource.mute = true;
        healthSoundSource.mute = true;
    }

    private void PlayMenuBGSound()
    {
        GetComponent<AudioSource>().clip = menuBGSound;
        GetComponent<AudioSource>().Play();
    }

    private void PlayGamePlaySound()
    {
        GetComponent<AudioSource>().clip = gamePlayBGSound;
        GetComponent<AudioSource>().Play();
    }

    private void dontPlaySound()
    {
        GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Starts the rain on its own source and drops the music volume to 0.3. stopRainSound only
    /// stops the rain and does not touch the volume, so the music stays at 0.3 until other code
    /// changes it.
    /// </summary>
    private void playRainSound()
    {
        rainthunderSoundSource.GetComponent<AudioSource>().clip = rainSound;
        rainthunderSoundSource.GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().volume = 0.3f;
    }


    private void PlayNightBGSound()
    {
        GetComponent<AudioSource>().clip = nightBGSound;
        GetComponent<AudioSource>().Play();
    }

    public void stopRainSound()
    {
        rainthunderSoundSource.GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// runSoundSource is shared by run, walk and swim, so stopRunSound and stopWalkSound each stop
    /// whatever is playing on it. The clip is set on every call, but Play runs only when the source
    /// is idle, so calling this every frame keeps playback going instead of restarting it.
    /// </summary>
    public void playRunSound()
    {
        runSoundSource.clip = runSound;
        if (runSoundSource.isPlaying == false)
        {
            runSoundSource.Play();
        }
    }

    public void stopRunSound()
    {
        runSoundSource.Stop();
    }

    public void playWalkSound()
    {
        runSoundSource.clip = walkSound;
        if (runSoundSource.isPlaying == false)
        {
            runSoundSource.Play();
        }
    }

    public void stopWalkSound()
    {
        runSoundSource.Stop();
    }

    /// <summary>
    /// Plays whatever clip is already on healthSoundSource, since none is set here. The idle check
    /// lets callers invoke it repeatedly without restarting the sound.
    /// </summary>
    public void playHealthSound()
    {
        if (healthSoundSource.isPlaying == false)
        {
            healthSoundSource.Play();
        }
    }

    public void stopHealthSound()
    {
        healthSoundSource.Stop();
    }

    /// <summary>
    /// Unlike run and walk, swim uses PlayOneShot with no idle check, so each call adds another
    /// overlapping copy. Setting the clip as well makes swimSound the clip a plain Play on this
    /// source would use.
    /// </summary>
    public void playSwimSound()
    {
        runSoundSource.clip = swimSound;
        runSoundSource.PlayOneShot(swimSound);
    }
}
