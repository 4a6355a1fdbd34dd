/*
 * Holds game-wide settings as static members of one class with nested groups: store product ids
 * with coin and gem amounts, reward and price values, per-level tables indexed by the zero-based
 * values in Levels, and name strings for animations, tags and input axes. Const members are fixed
 * at compile time. Static fields without const or readonly, such as PLAYER_SPEED_FACTOR,
 * AdsCounter, HorseIndex and levelTime, are shared state that any code can change at runtime. The
 * per-level tables stay in step by position, so one level index selects its target count, hurdle
 * text and time together.
 */
using UnityEngine;


public class Constants {

    // these constants are to be used if in app purchase is used to get the coins
    public const string INAPP_KEY = "YOUR_INAPP_PUBLIC_KEY";
    public const string INAPP_CURRENCY = "USD";

    public const string CURRENCY_TYPE = "COINSGEMS";
    public const string CURRENCY_TYPE_COIN = "COINS";
    public const string CURRENCY_TYPE_GEMS = "GEMS";

    /// <summary>
    /// The number in each PACKAGE_n name lines up with the PACKAGE_n_COINS_AMOUNT and
    /// PACKAGE_n_GEMS_AMOUNT constants below, e.g. PACKAGE_3 with 6000 and 6000.
    /// </summary>
    public const string PACKAGE_1 = "com.brilaro.mermaid.coins2500gems8";
    public const string PACKAGE_2 = "com.brilaro.mermaid.coins2500gems8";
    public const string PACKAGE_3 = "com.brilaro.mermaid.coins6500";
    public const string PACKAGE_4 = "com.brilaro.mermaid.gems35";
    public const string PACKAGE_5 = "com.brilaro.mermaid.coins7500gems45";
    /// <summary>
    /// Static rather than const, so it can be reassigned at runtime and readers get the current
    /// value rather than a value compiled into their code.
    /// </summary>
    public static float PLAYER_SPEED_FACTOR = 1.2f;
    public static int LEVEL_COMPLETE_REWARD = 300;
    public const string PACKAGE_VGP = "com.brilaro.mermaid.vgpseatreasure";
    public const string PACKAGE_UNLOCK_ALL_PLAYERS_LOW = "com.brilaro.angry.phoenix.revenge.package2";
    public const string PACKAGE_UNLOCK_ALL_PLAYERS_HIGH = "com.brilaro.angry.phoenix.revenge.package1";

    /// <summary>
    /// For each package number the coin amount and the gem amount are equal, from 0 for package 4
    /// up to 7500 for package 5 and VGP.
    /// </summary>
    public const int PACKAGE_1_COINS_AMOUNT = 2000;
    public const int PACKAGE_2_COINS_AMOUNT = 2500;
    public const int PACKAGE_3_COINS_AMOUNT = 6000;
    public const int PACKAGE_4_COINS_AMOUNT = 0;
    public const int PACKAGE_5_COINS_AMOUNT = 7500;
    public const int PACKAGE_VGP_COINS_AMOUNT = 7500;

    /// <summary>
    /// Equals the entry count of each per-level table: the totalFoodPerLevel row, Hurdles_per_Level
    /// and levelTime all hold 18 entries, indexed 0 to 17.
    /// </summary>
    public const int NUMBER_OF_LEVELS = 18;
    /// <summary>
    /// A two-dimensional array with a single row, so a level's value is read as
    /// totalFoodPerLevel[0, level]; each number matches the count at the same position in
    /// Hurdles_per_Level, e.g. index 8 gives 6 and "Kill 6 Cyclopes.".
    /// </summary>
    public static int[,] totalFoodPerLevel = {{4,1,1,3,3,3,1,4,6,4,8,2,9,8,10,7,3,12}};

    public const int PACKAGE_1_GEMS_AMOUNT = 2000;
    public const int PACKAGE_2_GEMS_AMOUNT = 2500;
    public const int PACKAGE_3_GEMS_AMOUNT = 6000;
    public const int PACKAGE_4_GEMS_AMOUNT = 0;
    public const int PACKAGE_5_GEMS_AMOUNT = 7500;
    public const int PACKAGE_VGP_GEMS_AMOUNT = 7500;

    /// <summary>
    /// Target text by zero-based level index; index 16 reads "Kill 3 Dragons." and pairs with
    /// totalFoodPerLevel[0,16] = 3 and levelTime[16] = 180.
    /// </summary>
    public static string[] Hurdles_per_Level = {"Destroy 4 Barrels.","Kill 1 Skeleton Monster."
                                            ,"Kill 1 Archer.","Kill 3 Humans." ,
                                    "Kill 3 Skeleton Monsters.","Kill 3 Archers.","Kill 1 Dragon."
                                , "Kill 4 Skeleton Monsters.", "Kill 6 Cyclopes."
                            ,"Kill 4 Animals.","Kill 8 Archers." , "Kill 2 Dragons."
                        ,"Kill 9 Cyclopes.","Kill 8 Humans.","Kill 10 Archers."
                    ,"Kill 7 Skeleton Monsters.", "Kill 3 Dragons.","Kill 12 Archers."};

    // leaderboard Reference
    public const string LIDTHEBENEFACTOR = "YOUR_LEADERBOARD_ID_BENEFACTOR";
    public const string LIDMASTERBLASTER = "YOUR_LEADERBOARD_ID_MASTERBLASTER";
    public const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";


    //unityads values

    public const string INTERSTITIAL_ID_IOS = "YOUR_INTERSTITIAL_ID_IOS";

    public const string INTERSTITIAL_ID_ANDROID = "YOUR_INTERSTITIAL_ID_ANDROID";

    public const string VIDEO_ID_ANDROID = "YOUR_VIDEO_ID_ANDROID";

    public const string VIDEO_ID_IOS = "YOUR_VIDEO_ID_IOS";

    public const string CROSSPROMOTION_ID_ANDROID = "YOUR_CROSSPROMOTION_ID_ANDROID";

    public const string CROSSPROMOTION_ID_IOS = "YOUR_CROSSPROMOTION_ID_IOS";

    public const string BANNER_ID_IOS = "";

    public const string BANNER_ID_ANDROID = "";

    //for unity ads
    public const string VIDEO_AD_ZONE_ID_ANDROID = "defaultZone";

	public const string REWARDED_VIDEO_AD_ZONE_ID_ANDROID = "rewardedVideoZone";

	public const string VIDEO_AD_ZONE_ID_IOS = "defaultZone";

	public const string REWARDED_VIDEO_AD_ZONE_ID_IOS = "rewardedVideoZone";

	/// <summary>
	/// These reward and cost values are const, so they are compiled into every caller, and code
	/// that reads them must be rebuilt to pick up a change.
	/// </summary>
	public const int REWARDED_VIDEO_COINS_AWARD = 200;

	public const int JUMP_REWARD = 50;
	
	public const int MAX_SPEED_REWARD = 25;

	public const int COINS_DEDUCTION_ON_EVOLVE = 100;

	public const string twitter_consumer_key = "YOUR_TWITTER_CONSUMER_KEY";

	public const string twitter_secret_key = "YOUR_TWITTER_SECRET_KEY";

	public const string GAME_BUNDLE_ID = "com.brilaro.angry.phoenix.revenge";

	public const string FACEBOOK_LINK = @"http://social.example/page";

	public const string TWITTER_LINK = @"http://www.twitter.com/Brilaro";

	public const string AMAZON_RATEUS_LINK = @"http://rate.example/amazon";

    public const string iOS7AppStoreURLFormat = @"itms-apps://itunes.apple.com/app/idYOUR_APP_ID?at=YOUR_AFFILIATE_TOKEN";

    public const string iOSAppStoreURLFormat = @"itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=YOUR_APP_ID";

    public const string ANDROID_RATEUS_LINK = @"market://details?id=com.brilaro.angry.phoenix.revenge";

    public const int COINS_TO_SKIP_LEVEL = 500;

	public const int STARS_REWARD = 100;

	/// <summary>
	/// All three episode constants hold the same scene name.
	/// </summary>
	public const string SCENE_EPISODE1 = "phoenix_env";

	public const string SCENE_EPISODE2 = "phoenix_env";

	public const string SCENE_EPISODE3 = "phoenix_env";

	public const string SCENE_MENU = "MenuScene";

	/// <summary>
	/// Zero-based level indices from LEVEL_ONE = 0 to LEVEL_EIGHTEEN = 17, for indexing the
	/// per-level tables; LEVEL_NINE (8) reads totalFoodPerLevel[0,8] = 6 and levelTime[8] = 120.
	/// </summary>
	public class Levels
	{	
		public const int LEVEL_ONE = 0;
		public const int LEVEL_TWO =1;
		public const int LEVEL_THREE =2;
		public const int LEVEL_FOUR =3;
		public const int LEVEL_FIVE =4;
		public const int LEVEL_SIX =5;
		public const int LEVEL_SEVEN =6;
		public const int LEVEL_EIGHT =7;
		public const int LEVEL_NINE =8;
		public const int LEVEL_TEN =9;
		public const int LEVEL_ELEVEN =10;
		public const int LEVEL_TWELVE =11;
		public const int LEVEL_THIRTEEN =12;
		public const int LEVEL_FOURTEEN =13;
		public const int LEVEL_FIFTEEN =14;
		public const int LEVEL_SIXTEEN =15;
		public const int LEVEL_SEVENTEEN =16;
        public const int LEVEL_EIGHTEEN = 17;
    }

	/// <summary>
	/// Equals NUMBER_OF_LEVELS, so one episode covers all 18 levels.
	/// </summary>
	public const int levelsPerEpisode = 18;
    public const string tweetText = @"Fly into the skies as a Warrior Dragon and conquer whole empire #mobile #game of #2016 from $EXMP http://game.example/";


    public static readonly string[] PLAYER_NAME = new string[] {"Horse 1","Horse 2","Horse 3","Horse 4","Horse 5"};
		
    /// <summary>
    /// Entries 0 to 17 line up with the Levels indices, and each entry starts with a line break;
    /// the array holds one more entry after those 18.
    /// </summary>
    public static readonly string[] LEVEL_DESCRIPTION = new string[] { 
																	   "\nTutorial\n\nLearn to control and maneuver the phoenix in air.\nTarget: Wine barrels." ,
																	   "\nTutorial\n\nLearn to control phoenix on ground.\nTarget: Kill the skeleton monster." ,
																	   "\nTutorial\n\nLearn the glide attack.\nTarget: Archer on ground." ,
																	   "\nMission\n\nKill humans on the ground.", "\nMission\n\nKill the monsters on the ground." , "\nMission\n\nKill 3 archers.",
																	   "\nMission\n\nKill 1 dragon guarding the plains." , "\n\nMission\n\nMonsters are trying\n to capture the village.\nGo get them.",
																	   "\nMission\n\nKill 6 Cyclopes guarding the treasure house.","\nMission\n\nAttack the farm and kill all animals." ,
																	   "\nMission\n\nKill archers guarding the village.","\n\nMission\n\nEnemy dragon is here to attack the village.\n Kill it." ,
																	   "\nMission\n\nKill cyclopes controlling the village alone.", "\nMission\n\nHumans are disturbing our habitat\nKill them all." , 
													 				 "\n\nMission\n\nVillage is yours to rule now.\nBut some archers are sent to recapture it.\nKill all of them.","\n\nMission\n\nSome skeleton monsters are attacking our\nvillage. Teach them a\nlesson" ,
													 				 "\nMission\n\nA group of enemy dragons are attacking the village.\nKill them one by one.", "\nMission\n\nArchers have captured the village.\n Recapture it." ,
													 				 "\n\nPhoenix is angry. It's on rampage and\nwill destroy anything in sight!"
													};

	public static readonly string[] TIPS = new string[] {string.Empty ,  string.Empty  , string.Empty
													};


	/// <summary>
	/// Starts at zero and belongs to no object, so its value lasts for the whole app session and is
	/// kept across scene loads.
	/// </summary>
	public static int AdsCounter = 0;

	/// <summary>
	/// Defaults to 4, the last valid index of the five-entry PLAYER_NAME, which selects "Horse 5".
	/// </summary>
	public static int HorseIndex = 4;

	/// <summary>
	/// Indexed by player position; index 0 costs 0, so the first player is free, and prices rise to
	/// 35000 at index 5.
	/// </summary>
	public static readonly int[] PLAYER_PRICES = new int[]{0,5000,8000,12000,25000,35000};
	//for in app purchase
	public const string PUBLISHER_ID = "YOUR_PUBLISHER_ID";

	public const string ANDROID_APP_TOKEN_PLAY_HAVEN = "YOUR_ANDROID_APP_TOKEN";

	public const string ANDROID_APP_SECRET_PLAY_HAVEN = "YOUR_ANDROID_APP_SECRET";

	public const string IOS_APP_TOKEN_PLAY_HAVEN = "YOUR_IOS_APP_TOKEN";

	public const string IOS_APP_SECRET_PLAY_HAVEN = "YOUR_IOS_APP_SECRET";

	public const string IOS_ITUNES_APP_ID = "YOUR_ITUNES_APP_ID";

	/// <summary>
	/// Values by zero-based level index, ranging from 60 to 180; e.g. level index 10 (LEVEL_ELEVEN)
	/// has 180.
	/// </summary>
	public static int[] levelTime = {90,90,60,90,90,60,90,120,120,60,180,90,180,90,120,150,180,180};

	/// <summary>
	/// Lookups by these strings need an exact match, case included, and the entries mix lowercase
	/// forms ("fly") with capitalised ones ("Idle").
	/// </summary>
	public class DragonAnimation{

		public const string fly = "fly";

		public const string idle = "Idle";

		public const string glide = "glide";

		public const string landing = "landing";

		public const string takeoff = "Takeoff";

		public const string walk = "Walk";

		public const string firebreath = "firebreath";

		public const string landattack = "WalkBeakAttack";

		public const string firebreathParameter = "firebreathParameter";

		public const string landDeath = "death";

		public const string flyingDeath = "deathAirToFall";

		public const string fallToGround = "hitTheGround";

		public const string landBreath = "jumpClawsAttack";

		public const string landBreath1 = "landBreath1";

		public const string landBreath2 = "landBreath2";

		public const string FlyAttack = "flyClawAttack";

		public const string LevelCompletionBreath = "taunt";

		public const string breathSpeed = "breathSpeed";

		public const string revive = "IsRevive";

		public const string throwFireBall = "getHitInAir";


	}


	public class Tags{
		public const string enemytag = "enemy";

		public const string groundtag = "ground";

		public const string buildingtag = "building";
	}

	/// <summary>
	/// "Vertical" and "Horizontal" are default Input Manager axes; "Lift" is not a default axis, so
	/// it must be defined in the project's input settings for reads by that name to work.
	/// </summary>
	public class ControllAxis{

		public const string VertiacalAxis = "Vertical";
		public const string HorizontalAxis = "Horizontal";
		public const string LiftAxis = "Lift";

	}

	public const string MenuPlayers = "MenuPlayers";

	public const string HorseViewPoints = "HorseViewPoints";
	/// <summary>
	/// For axis readings in the -1 to 1 range, the upper and lower pair sits at ±0.8, short of full
	/// deflection, while the right and left pair uses the full ±1.
	/// </summary>
	public const float upperAxisValue = 0.8f;
	public const float lowerAxisValue = -0.8f;
	public const float rightAxisValue = 1f;
	public const float leftAxisValue = -1f;

	public class NPCAnimation{

		public const string Death = "Death";

		public const string enemytag = "enemy";

	}
}
