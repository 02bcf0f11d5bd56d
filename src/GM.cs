using UnityEngine;

/*=================================
 * 
 * GM.cs (Singleton)
 * 
 * date: 03/15/2013
 * 
 * GM is a global class where our game is easily
 *  accesed through it's singleton instance.
 * Essentially this script is the extension to our
 *  singleton file and houses some important 
 *  methods, variables and functions and also
 *  makes it available from any scene simultaneously.
================================*/
public class GM : Singleton<GM> {
    public Utils.MERCHANT merchant;


    // Classes and variables declared here:
    public bool isDemo = true;//this variable is initialized by the GMInit class, which is created in the main menu scene of the game.
    public float appVersion = 0.01f;
    public int money;
    public GameObject player;
    public PauseHandler pauseHandler;
    public RandomSpawner randomSpawner;
    public PoolingHandler poolingHandler;
    public SceneSwitcher sceneSwitcher;
    public Transform startingPoint;
    public PlayerController playerController;
    public MasterCamera masterCamera;
    public DisplayMessageToUser displayMessageToUser;
    public DungeonKeysManager keysManager;
    public Utils.SYSTEMCONTROLTYPE sct; //variable that will hold the type of controls used for computers.
    public ExploderObject exploderObject;
    public SystemHandler systemHandler;
    public CheckPointHandler checkPointHandler;
    public CheckPointResetHandler checkPointResetHandler;
    public CameraHandler cameraHandler;
    public LODInitializer lodInitializer;
    public int currentPlayerID;//this ID is used by the multiplayer class to determine giving control to 1 or 2.
    public bool isDead = false;
    public GameUIText gameUIText;
    public UILabel lblMessageToUser;
    public UILabel lblCoins; //this label holds the ammount of gold the player has.
    public UILabel lblXP; //this label holds the player's experience level.
    public InGameMenu inGameUI;

    public Light sunLightUnbaked;
    public AudioClipHolder audioMusic;
    public PlaySpecificSFX audioAmbient;
    public CheckIfMusicIsStillPlaying checkIfMusicIsPlaying;

    public float coinPickupMultiplier = 1.1f;

    public float brightnessLevel = 0.5f;
    public float volumeSfx = 1f;
    public float volumeMusic = 1f;

    protected GM() {
    }

    // ==================================
    // Name: Awake
    // Desc: Called on load.
    // ==================================
    void Awake() {
        // Prefs must be initialised before any of the reads below, since the brightness, volume
        // and coin values all come from stored preferences.
        Utils.SecuredPlayerPrefsInit();

        //apply our current player pref preferences
        SetBrightnessLevel(Utils.GetBrightnessLevel());
        SetVolumeSfx(Utils.GetVariableFXVolume());
        SetVolumeMusic(Utils.GetVariableMusicVolume());

        // this object just wouldn't die
        DontDestroyOnLoad(this);
        
        // Runs after the prefs init above, because it reads the stored coin count.
        SetInitialMoneyState();
    }

    // Use this for initialization
    void Start()
    {
        SetCurrentPlayerID(Utils.GetCurrentPlayerID());

        // For the LOCAL merchant the stored demo flag is never read, so isDemo keeps its field
        // value or whatever SetIsDemo last set.
        if (GetMerchant() != Utils.MERCHANT.LOCAL) {
            SetIsDemo(Utils.GetIsDemo());
        }
    }

    //return the merchant type.
    public static Utils.MERCHANT GetMerchant() {
        return Instance.merchant;
    }

    //set the merchant type.
    public static void SetMerchant(Utils.MERCHANT merchant) {
        Instance.merchant = merchant;
    }

    //return the app version
    public static float GetAppVersion() {
        return Instance.appVersion;
    }

    //set the app version
    public static void SetAppVersion(float versionNumber) {
        Instance.appVersion = versionNumber;
    }

    //set the boolean state to determine if GM should be displaying the demo version.
    public static void SetIsDemo(bool state) {
        Instance.isDemo = state;
    }

    //access is demo
    public static bool IsDemo() {
        return Instance.isDemo;
    }

    /// <summary>
    /// Gold is added and saved even when no message object is found; only the confirmation text
    /// depends on the lookup.
    /// </summary>
    public static void IAP_BuyGold1k() {
        AddMoney(1000, true);
        if (GetDisplayMessageToUser() != null) {
            GetDisplayMessageToUser().DisplayMessage(Localization.Get("Purchase1kGoldSuccessful", "GM.IAP_Buygold1k"), Utils.MESSAGESTYLE.QUESTCOMPLETE, 10.0f);
        }
    }

    public static void IAP_BuyGold5k()
    {
        AddMoney(5000, true);
        if (GetDisplayMessageToUser() != null)
        {
            GetDisplayMessageToUser().DisplayMessage(Localization.Get("Purchase5kGoldSuccessful", "GM.IAP_Buygold5k"), Utils.MESSAGESTYLE.QUESTCOMPLETE, 10.0f);
        }
    }

    public static void IAP_BuyGold10k()
    {
        AddMoney(10000, true);
        if (GetDisplayMessageToUser() != null)
        {
            GetDisplayMessageToUser().DisplayMessage(Localization.Get("Purchase10kGoldSuccessful", "GM.IAP_Buygold10k"), Utils.MESSAGESTYLE.QUESTCOMPLETE, 10.0f);
        }
    }

    public static void IAP_BuyGold25k()
    {
        AddMoney(25000, true);
        if (GetDisplayMessageToUser() != null)
        {
            GetDisplayMessageToUser().DisplayMessage(Localization.Get("Purchase25kGoldSuccessful", "GM.IAP_Buygold25k"), Utils.MESSAGESTYLE.QUESTCOMPLETE, 10.0f);
        }
    }

    public static void SetHasRatedGame(bool state) {
        Utils.SetHasRatedGame(state);
    }

    /// <summary>
    /// The unlock is saved first, so it persists even outside the main menu. The button is hidden
    /// only when "Ngui" carries a GuiMainMenu.
    /// </summary>
    public static void IAP_UnlockFullVersion() {
        //save the unlocked data
        Utils.UnlockFullVersion();

        //remove the unlock full version button from the main menu
        if (GameObject.Find("Ngui") && GameObject.Find("Ngui").GetComponent<GuiMainMenu>()) {
            GameObject.Find("Ngui").GetComponent<GuiMainMenu>().btnUnlockFullVersion.SetActive(false);
        }
    }

    //returns the current player ID (0 or 1 would be player 1, 2 would be player 2)
    public static int GetCurrentPlayerID() {
        return Instance.currentPlayerID;
    }

    //set the current player ID
    public static void SetCurrentPlayerID(int playerID) {
        Instance.currentPlayerID = playerID;
    }

    /// <summary>
    /// Extra lives are topped up to 3 only when fewer remain; a higher count is kept.
    /// </summary>
    public static void StartNewGame() {
        Instance.isDead = false;

        //replenish 3 lives
        if (Utils.GetExtraLivesCount() < 3) {
            Utils.SetExtraLives(3);
        }

        //unpause game
        GetPauseHandler().PauseGame(false);

        //we know we are going to the correct scene respective of the check point
        Utils.SCENENAMES sceneName = GetCheckPointHandler().GetSceneNameFromCheckPoint();
        //reset playerprefs to reflect start of game
        Utils.SetPlayerCheckPoint(GetCheckPointHandler().GetStartingCheckPointByCheckPoint());

        // The game is unpaused before the load so the new scene does not start paused.
        GetSceneSwitcher().LoadLevel(sceneName);
    }

    public static float GetCoinPickupMultiplier() {
        return Instance.coinPickupMultiplier;
    }

    public static void SetCoinPickupMultiplier(float amount) {
        Instance.coinPickupMultiplier = amount;
    }

    //returns true if player is dead
    public static bool IsDead() {
        return Instance.isDead;
    }

    /// <summary>
    /// The isDead guard makes repeated calls do nothing until StartNewGame or ContinueGame clears
    /// it.
    /// </summary>
    public static void GameOver() {
        if (Instance.isDead == false) {
            Instance.isDead = true;

            // Adding 0 with saveState true changes no gold but saves the currency state and
            // refreshes the gold label.
            AddMoney(0, true);

            //disable camera 
            if (GameObject.Find("AngleCam") != null) {
                GameObject.Find("AngleCam").SetActive(false);
            }

            //disable camera
            if (GameObject.Find("CutsceneCam1") != null) {
                GameObject.Find("CutsceneCam1").SetActive(false);
            }

            //disable camera
            if (GameObject.Find("CutsceneCam2") != null) {
                GameObject.Find("CutsceneCam2").SetActive(false);
            }

            //disable character controls
            GetPlayerController().isControllable = false;

            // A temporary object hosts ChangeMainCharacter only for this swap to a ragdoll
            // matching the current armour. It is destroyed right after.
            ChangeMainCharacter cmc = new GameObject().AddComponent<ChangeMainCharacter>();
            if (GetPlayerController().playerModelName == PlayerModelNames.LurkArmored) {
                cmc.DoChangeNow(PlayerModelNames.LurkArmoredRagdoll);
            } else {
                cmc.DoChangeNow(PlayerModelNames.LurkUnarmoredRagdoll);
            }

            // Destroy is deferred to the end of the frame, after DoChangeNow has already run.
            Destroy(cmc.gameObject);

            SoundManager.StopMusic();

            SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.LurkHit.ToString()));
            SoundManager.PlaySFX(SoundManager.LoadFromGroup(Utils.AUDIO_GROUPS.GameOverSounds.ToString()));

            // Disabled so the music check does not restart the music that was just stopped.
            GetCheckIfMusicIsStillPlaying().enabled = false;

            if (GetAudioAmbient().GetAudioSource() != null) {
                GetAudioAmbient().GetAudioSource().Stop();
            }

            GetInGameUI().DoGameOverPanelDelayed();
        }
    }//******************************************

    //special funcion used by InGameMenu (InGameMenu.cs) to give player 
    public static void ContinueGame() {
        // Clears the death flag first so a later GameOver can run again.
        Instance.isDead = false;
        ChangeMainCharacter cmc = new GameObject().AddComponent<ChangeMainCharacter>();
        // The model comes from the saved checkpoint, not from the ragdoll swapped in at game over.
        cmc.DoChangeNow(Utils.GetPlayerModelNameFromCheckPoint());

        GetPlayerController().isControllable = true;

        Destroy(cmc.gameObject);

        // Re-enables the music check that GameOver turned off.
        GetCheckIfMusicIsStillPlaying().canCheck = true;
        GetCheckIfMusicIsStillPlaying().enabled = true;

        GetInGameUI().CloseAllMenus();
        GetInGameUI().pnlBuyGold.SetActive(false);
        GetInGameUI().pnlGameOver.SetActive(false);

        SetPlayerPositionBasedOnCheckPoint();

        GetCheckPointResetHandler().ResetByCheckPoint(Utils.GetPlayerCheckPoint());
        GetPlayerController().playingLandingAnimation = false;

        if (GetAudioAmbient().GetAudioSource() != null) {
            GetAudioAmbient().GetAudioSource().transform.gameObject.SetActive(true);
            GetAudioAmbient().GetAudioSource().Play();
        }
    }//*********************************************

    /// <summary>
    /// The checkpoint is read from prefs, so it must be saved before this is called.
    /// </summary>
    public static void SetPlayerPositionBasedOnCheckPoint() {
        Utils.CHECKPOINT checkPoint = Utils.GetPlayerCheckPoint();
        GetCheckPointResetHandler().ResetByCheckPoint(checkPoint);
        GetPlayer().transform.position = GetCheckPointHandler().GetPosFromCheckPoint(checkPoint);
    }

    //------------------------------------------------------------------
    //this function will return the main camera in the scene using best possible method.
    //all cameras should have tags and are in an array that are of the children of 
    // the various camera grous
    //search for active camera with the highest depth
    //------------------------------------------------------------------
    public static Camera GetMainCam() {
        // Starts from Camera.main, so the scene needs a camera tagged MainCamera; otherwise
        // reading c.depth fails.
        Camera[] cams = GetCameraHandler().sceneCams;
        Camera c = Camera.main;

        foreach (Camera cam in cams) {
            // Cameras on layer 8 are never chosen.
            if (cam.gameObject.layer != 8) {
                // The comparison is strict, so on equal depth the earlier camera wins. activeSelf
                // checks only the camera's own object, not its parents.
                if ((cam.depth > c.depth && cam.gameObject.activeSelf) ) {
                    c = cam;
                }
            }
        }

        return c;
    }

    //------------------------------------------------------------------
    // returns the camera handler object
    //------------------------------------------------------------------
    public static CameraHandler GetCameraHandler() {
        // Find runs only while the cache is null; a destroyed cached object compares equal to null
        // in Unity, so it is looked up again.
        if (Instance.cameraHandler == null && GameObject.Find("CameraHandler") != null) {
            Instance.cameraHandler = GameObject.Find("CameraHandler").GetComponent<CameraHandler>();
        }
        return Instance.cameraHandler;
    }

    //------------------------------------------------------------------
    //returns the LOD initialier object
    //------------------------------------------------------------------
    public static LODInitializer GetLODInitializer() {
        if (Instance.lodInitializer == null && GameObject.Find("LODInitializer") != null) {
            Instance.lodInitializer = GameObject.Find("LODInitializer").GetComponent<LODInitializer>();
        }
        return Instance.lodInitializer;
    }

    //------------------------------------------------------------------
    // Accesses the inGameUI.cs script from the InGameMenu.cs (MyClasses/Gui) object
    //------------------------------------------------------------------
    public static InGameMenu GetInGameUI() {
        if (Instance.inGameUI == null) {
            // "Ngui" is checked before "_Ngui", so if both exist the first wins.
            if(GameObject.Find("Ngui")) {
                Instance.inGameUI = GameObject.Find("Ngui").GetComponent<InGameMenu>();
            } else if (GameObject.Find("_Ngui")) {
                Instance.inGameUI = GameObject.Find("_Ngui").GetComponent<InGameMenu>();
            }
        }

        return Instance.inGameUI;
    }//****************

    //------------------------------------------------------------------
    //retrieve the system handler object
    //------------------------------------------------------------------
    public static SystemHandler GetSystemHandler()
    {
        if (Instance.systemHandler == null && GameObject.Find("SystemHandler") != null)
        {
            Instance.systemHandler = GameObject.Find("SystemHandler").GetComponent<SystemHandler>();
        }
        return Instance.systemHandler;
    }

    //------------------------------------------------------------------
    //retrieve the check point handler script
    //------------------------------------------------------------------
    public static CheckPointHandler GetCheckPointHandler() {
        if (Instance.checkPointHandler == null && GameObject.Find("CheckPointHandler") != null) {
            Instance.checkPointHandler = GameObject.Find("CheckPointHandler").GetComponent<CheckPointHandler>();
        }
        return Instance.checkPointHandler;
    }

    //------------------------------------------------------------------
    //retrieve the check point reset handler script
    //------------------------------------------------------------------
    public static CheckPointResetHandler GetCheckPointResetHandler() {
        if (Instance.checkPointResetHandler == null && GameObject.Find("CheckPointResetHandler") != null) {
            Instance.checkPointResetHandler = GameObject.Find("CheckPointResetHandler").GetComponent<CheckPointResetHandler>();
        }
        return Instance.checkPointResetHandler;
    }

    //------------------------------------------------------------------
    //retrieve the keys manager script
    //------------------------------------------------------------------
    public static DungeonKeysManager GetKeyManager() {
        if (Instance.keysManager == null && GameObject.Find("KeysManager") != null) {
            Instance.keysManager = GameObject.Find("KeysManager").GetComponent<DungeonKeysManager>();
        }
        return Instance.keysManager;
    }//****************

    //------------------------------------------------------------------
    //retrieve the exploder object script
    //------------------------------------------------------------------
    public static ExploderObject GetExploderObject() {
        if (Instance.exploderObject == null && GameObject.Find("ExploderObject") != null) {
            Instance.exploderObject = GameObject.Find("ExploderObject").GetComponent<ExploderObject>();
        }
        return Instance.exploderObject;
    }//****************

    //get the system control type for computers (keyboard and mouse or classic)
    public static Utils.SYSTEMCONTROLTYPE GetSystemControlType()
    {
        // Re-reads prefs on every call, so the field always matches the saved value.
        Instance.sct = Utils.GetSystemControlType();
        return Instance.sct;
    }

    //set the system control type for computers keyboard and mouse or classic
    public static void SetSystemControlType(Utils.SYSTEMCONTROLTYPE sct)
    {
        Instance.sct = sct;
        // The field and the saved pref are updated together so the getter above returns the same
        // value.
        Utils.SetSystemControlType(sct); //save to player prefs at utils level
    }

    //return the display message (used for quests and loot)
    public static DisplayMessageToUser GetDisplayMessageToUser() {
        if (Instance.displayMessageToUser == null && GameObject.Find("DisplayMessageToUser") != null) {
            Instance.displayMessageToUser = GameObject.Find("DisplayMessageToUser").GetComponent<DisplayMessageToUser>();
        }

        return Instance.displayMessageToUser;
    }

    //set money to player 
    public static void SetMoney(int amount) {
        //save to player prefs (AddCurrency adds, so the difference is added)
        Utils.AddCurrency(Utils.CURRENCYTYPE.COINS, amount - Instance.money, true);
        Instance.money = amount;

        if (GetDisplayMessageToUser()) {
            GetDisplayMessageToUser().UpdateGoldCount();
        }
    }

    //add money to player (this behaviour might differ in final version
    public static void AddMoney(int amount, bool saveState) {
        //save to player prefs
        Utils.AddCurrency(Utils.CURRENCYTYPE.COINS, amount, saveState);
        Instance.money += amount;

        if (GetDisplayMessageToUser()) {
            GetDisplayMessageToUser().UpdateGoldCount();
        }
    }

    //returns player's amount of money
    public static int GetMoney() {
        return Instance.money;
    }

    //returns master camera
    public static MasterCamera GetMasterCamera() {
        if (Instance.masterCamera == null && GameObject.Find("MasterCameraRig") != null) {
            Instance.masterCamera = GameObject.Find("MasterCameraRig").GetComponent<MasterCamera>();
        }

        return Instance.masterCamera;
    }

    //returns the starting point (For the maze generation)
    public static Transform GetStartingPoint() {
        if (Instance.startingPoint == null && GameObject.Find("StartingPoint") != null) {
            Instance.startingPoint = GameObject.Find("StartingPoint").transform;
        }

        return Instance.startingPoint;
    }

    //returns player controller script
    public static PlayerController GetPlayerController() {
        // Depends on an object named "Player"; returns null if none is found.
        if (Instance.playerController == null && GetPlayer() != null) {
            Instance.playerController = GetPlayer().GetComponent<PlayerController>();
        }

        return Instance.playerController;
    }

    //returns sceneSwitcher script 
    public static SceneSwitcher GetSceneSwitcher() {
        if (Instance.sceneSwitcher == null) {
            if (GameObject.Find("SceneSwitcher") != null) {
                Instance.sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
            } else {
                // Never returns null: if the scene has no SceneSwitcher, one is created under GM
                // so it persists with it.
                Instance.sceneSwitcher = (new GameObject()).AddComponent<SceneSwitcher>();
                Instance.sceneSwitcher.gameObject.transform.parent = Instance.transform;
            }
        }

        return Instance.sceneSwitcher;
    }

    //returns random spawner
    public static RandomSpawner GetRandomSpawner() {
        if (Instance.randomSpawner == null && GameObject.Find("RandomSpawner") != null) {
            Instance.randomSpawner = GameObject.Find("RandomSpawner").GetComponent<RandomSpawner>();
        }

        return Instance.randomSpawner;
    }

    //returns pooling handler
    public static PoolingHandler GetPoolingHandler() {
        if (Instance.poolingHandler == null && GameObject.Find("PoolingHandler") != null) {
            Instance.poolingHandler = GameObject.Find("PoolingHandler").GetComponent<PoolingHandler>();
        }

        return Instance.poolingHandler;
    }

    //returns player
    public static GameObject GetPlayer() {
        if (Instance.player == null) {
            Instance.player = GameObject.Find("Player");
        }

        return Instance.player;
    }

    //returns PauseHandler
    public static PauseHandler GetPauseHandler() {
        if (Instance.pauseHandler == null) {
            if (GameObject.Find("PauseHandler") != null) {
                Instance.pauseHandler = GameObject.Find("PauseHandler").GetComponent<PauseHandler>();
            } else {
                // Same fallback as GetSceneSwitcher: a new PauseHandler is created under GM when
                // the scene has none.
                Instance.pauseHandler = (new GameObject()).AddComponent<PauseHandler>();
                Instance.pauseHandler.gameObject.transform.parent = Instance.transform;
            }
        }

        return Instance.pauseHandler;
    }

    //setup the initial player state
    public static void SetInitialMoneyState() {
        // Overwrites the in-memory money with the stored coin count.
        Instance.money = Utils.GetCurrencyCount(Utils.CURRENCYTYPE.COINS);

        if (GetDisplayMessageToUser()) {
            GetDisplayMessageToUser().UpdateGoldCount();
        }
    }

    //returns the sun light in the scene.
    public static Light GetSunLightUnBaked()
    {
        if (Instance.sunLightUnbaked == null && GameObject.Find("SunLightUnBaked"))
        {
            Instance.sunLightUnbaked = GameObject.Find("SunLightUnBaked").GetComponent<Light>();
        }

        return Instance.sunLightUnbaked;
    }

    //return brightness level of the game
    public static float GetBrightnessLevel()
    {
        return Instance.brightnessLevel;
    }

    //Change brightness level of the game
    public static void SetBrightnessLevel(float amount)
    {
        // The raw value is kept and saved unclamped; only the applied colour is limited to
        // 0.2–0.75.
        Instance.brightnessLevel = amount;
        Utils.SetBrightnessLevel(amount);

        // For example, 0.9 is saved as 0.9 but shown as 0.75, and 0.1 is shown as 0.2.
        if (amount < 0.2f) {
            amount = 0.2f;
        }

        if (amount > 0.75f) {
            amount = 0.75f;
        }

        // A grey with equal channels, so brightness changes without tinting.
        RenderSettings.ambientLight = new Color(amount, amount, amount, 1.0f);

        //apply the same brigtness to the sunLight in the scene
        if (GetSunLightUnBaked()) {
            GetSunLightUnBaked().color = new Color(amount, amount, amount, 1.0f);
        }
    }

    //return the volume of sfx
    public static float GetVolumeSfx()
    {
        return Instance.volumeSfx;
    }

    //return the volume of music
    public static float GetVolumeMusic()
    {
        return Instance.volumeMusic;
    }

    //Change the volume of the SFX of the game
    public static void SetVolumeSfx(float amount)
    {
        // Sets the field, the saved pref and the sound manager, keeping all three equal.
        Instance.volumeSfx = amount;
        Utils.SetVariableFXVolume(amount);
        SoundManager.SetVolumeSFX(amount);
    }

    //Change the volume of music of the game
    public static void SetVolumeMusic(float amount)
    {
        Instance.volumeMusic = amount;
        Utils.SetVariableMusicVolume(amount);
        SoundManager.SetVolumeMusic(amount);
    }

    //returns the audio_music object as a component
    public static AudioClipHolder GetAudioMusic() {
        AudioClipHolder returnVal;

        if (Instance.audioMusic != null) {
            returnVal = Instance.audioMusic;
        } else {
            // Unlike the other getters this does not check Find's result, so the scene must
            // contain "Audio_Music".
            returnVal = Instance.audioMusic = GameObject.Find("Audio_Music").GetComponent<AudioClipHolder>();
        }

        return returnVal;
    }

    //returns the audio_ambient object in scene (music and sound)
    public static PlaySpecificSFX GetAudioAmbient() {
        if (Instance.audioAmbient == null && GameObject.Find("Audio_Ambient") != null){
            Instance.audioAmbient = GameObject.Find("Audio_Ambient").GetComponent<PlaySpecificSFX>();
        }

        return Instance.audioAmbient;
    }

    //returns the music check component on the audio_music object
    public static CheckIfMusicIsStillPlaying GetCheckIfMusicIsStillPlaying() {
        if (Instance.checkIfMusicIsPlaying == null) {
            // Lives on the Audio_Music object, so it has the same scene requirement as
            // GetAudioMusic.
            Instance.checkIfMusicIsPlaying = GetAudioMusic().gameObject.GetComponent<CheckIfMusicIsStillPlaying>();
        }

        return Instance.checkIfMusicIsPlaying;
    }

    //returns the gameuitext object in the scene
    public static GameUIText GetGameUIText() {
        if (Instance.gameUIText == null && GameObject.Find("GameUIText")) {
            Instance.gameUIText = GameObject.Find("GameUIText").GetComponent<GameUIText>();
        }

        return Instance.gameUIText;
    }

    //Return the LblGoldCount (this shows what multiple of coin are worth)
    public static UILabel GetLblCoins() {
        if (Instance.lblCoins == null && GameObject.Find("lblGold_Count")) {
            Instance.lblCoins = GameObject.Find("lblGold_Count").GetComponent<UILabel>();
        }

        return Instance.lblCoins;
    }

    //return the lbl message to user which displays messages from quests and loot drops
    public static UILabel GetLblMessageToUser() {
        if (Instance.lblMessageToUser == null && GameObject.Find("lblMessageToUser")) {
            Instance.lblMessageToUser = GameObject.Find("lblMessageToUser").GetComponent<UILabel>();
        }

        return Instance.lblMessageToUser;
    }

    //returns the experience for the player or how many multiplyer the player has for coins
    public static UILabel GetLblXP() {
        if (Instance.lblXP == null && GameObject.Find("lblXP_Count")) {
            Instance.lblXP = GameObject.Find("lblXP_Count").GetComponent<UILabel>();
        }

        return Instance.lblXP;
    }
}//<<<<<<<<<<<<END CLASS MAINGAME
