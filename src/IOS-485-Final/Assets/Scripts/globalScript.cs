/*
 * Runs a mini golf main menu as one Unity component: Start loads saved settings and progress and
 * builds shared GUI assets, Update drifts and tilts the camera rig and handles Escape and stats
 * scrolling, and OnGUI draws the screen named by curScreen. Each screen change sets btnAnimTarget
 * to 1 so widgets slide away, stores the destination in screenToSwith and schedules
 * switchScreenAfterDelay 0.2 s later, which swaps curScreen and slides the new screen in. Layout
 * is in native units times mul, scaled to the device by guiMatrix. Picking a course or hole loads
 * a scene named by the one-based hole number.
 */
using UnityEngine;
using System;

[Serializable]
public class mainMenu : MonoBehaviour {
    //MENU STATES
    
    public static int TOTAL_LEVELS = 45;
    /// <summary>
    /// Layout size in native units. The constructor copies these into nativeWidth and nativeHeight,
    /// so they must hold the layout size before this component is created, because Start divides
    /// the real screen size by them.
    /// </summary>
    public static int SCREEN_WIDTH, SCREEN_HEIGHT;
    /// <summary>
    /// The two selection flags let other code open the menu straight on hole or course selection;
    /// Start reads them once and clears the one it used.
    /// </summary>
    public static bool retinaDisplay, showHoleSelectionOnStart, showLevelSelectionOnStart;
    public static string resourcePrefix;
    /// <summary>
    /// While true, OnGUI draws only the centered Loading label; it is set right before
    /// Application.LoadLevel so no menu widget can be pressed during the load.
    /// </summary>
    bool loading;
    /// <summary>
    /// Loop counter kept as a field and reused by Start, loadData and the course and hole selection
    /// screens.
    /// </summary>
    int i;
    float nativeWidth, nativeHeight;
    /// <summary>
    /// camAnimValue starts at 1 and eases toward camAnimTarget, which stays 0, so Update moves the
    /// camera rig from z 62 to z 40; camAnimVel is the SmoothDamp velocity carried between frames.
    /// </summary>
    float camAnimValue = 1, camAnimVel, camAnimTarget;
    /// <summary>
    /// Built once in Start from the ratio of real screen size to native size, and assigned to
    /// GUI.matrix at the top of every OnGUI call.
    /// </summary>
    private Matrix4x4 guiMatrix;
    /// <summary>
    /// prevScreen remembers which screen the confirm dialog returns to on Cancel, Escape or after a
    /// callback finishes.
    /// </summary>
    CUR_SCREEN curScreen = CUR_SCREEN.MAIN_MENU, prevScreen = CUR_SCREEN.MAIN_MENU;
    /// <summary>
    /// 999 means no saved championship; loadData replaces it with the stored values, and level
    /// selection disables Continue while chamCurrentCourse is still 999.
    /// </summary>
    int chamCurrentCourse=999, chamCurrentHole=999;
    Transform camParentObjTransform;
    /// <summary>
    /// Main-menu button geometry computed in Start from mul; BUTTON_H also sizes the square back
    /// buttons and the social buttons.
    /// </summary>
    public static int mul, BUTTON_W, BUTTON_H, BUTTON_X, BUTTON_Y_START, BUTTON_Y_DISP;
    /// <summary>
    /// btnAnimValue runs from 1 (widgets pushed off screen) to 0 (widgets in place); every screen
    /// adds it times an offset to its positions. It starts at 1 and btnAnimTarget at 0, so the
    /// first screen slides in after load.
    /// </summary>
    float btnAnimValue = 1, btnAnimVel, btnAnimTarget;
    /// <summary>
    /// Built in Start; other screens reuse its y so their bottom-row buttons line up with the back
    /// button.
    /// </summary>
    public static Rect backBtnRect;
    /// <summary>
    /// Chosen by the main-menu buttons and read by levelSelectGui to decide whether a course pick
    /// starts a championship or opens hole selection.
    /// </summary>
    public static GAME_MODES gameMode = GAME_MODES.CHAMPIONSHIP;
    public static string[] levelNames = {"Countryside", "Ice Land", "Halloween", "Deserted", "Crystal Land"};
    /// <summary>
    /// Indexed by (int)controlMode in settingsGui, in the same order as the controlsTexArray images
    /// loaded in Start.
    /// </summary>
    public static string[] controlNames = {"Set Power", "Up-Down", "Power Flick", "Drag n Release"};
    public static bool soundEnabled, chamGameContinued;
    /// <summary>
    /// Music level in quarter steps from 0 to 4; the audio volume is musicVol/4.
    /// </summary>
    public static int musicVol;
    public static CONTROLS controlMode = CONTROLS.SWING;
    public static HAND_MODE handMode = HAND_MODE.Right;
    public static bool guideDotsEnabled;
    /// <summary>
    /// 45 entries, one per hole, the same count as TOTAL_LEVELS.
    /// </summary>
    public static float[] goldTimeArray = new float[]{14.13f, 6.32f, 19.61f, 13.53f, 27.26f, 33.61f, 17.47f, 26.23f, 25.90f, 15.26f,
                                                    25.96f, 15.24f, 18.51f, 19.15f, 18.12f, 32.44f, 11.83f, 15.45f, 9.77f, 20.34f,
                                                    10.82f, 10.91f, 29.37f, 20.53f, 29.12f, 20.83f, 29.37f, 24.75f, 16.57f, 19.12f,
                                                    44.59f, 15.75f, 9.31f, 18.96f, 17.92f, 27.35f, 31.12f, 29.63f, 23.93f, 44.39f,
                                                    22.13f, 25.27f, 23.64f, 21.82f, 47.28f};
    public static int selectedPlayer;  //0=girl, 1=boy
    /// <summary>
    /// Reloaded in every Start and indexed by selectedPlayer to draw the character portrait button.
    /// </summary>
    public static Texture2D[] playersTexArray;
    /// <summary>
    /// Found once under the player object and kept in a static array; Start enables both entries
    /// every time the menu loads.
    /// </summary>
    public static GameObject[] playerCharObj;
    //Fonts
    public static Font font1, font2, font3;
    //Styles
    public static GUIStyle centerBigText, centerSmallText, centerSmallText2, rightSmallText, leftSmallText, leftSmallText2, btnStyle, okBtnStyle, levelBtnStyle, roundRectBox1, roundRectBox2;
    /// <summary>
    /// Instance styles, unlike the static ones, so Start rebuilds them each time the menu scene
    /// loads.
    /// </summary>
    GUIStyle facebookBtnStyle = new GUIStyle(), twitterBtnStyle = new GUIStyle();
    //MUSIC
    public static string[] musicNames = {"Clearview", "NightCity", "PlayEasy"};
    //PLAYER DATA
    public static float[] playerTimeArray;
    /// <summary>
    /// Star counts per hole for time trial and per course for championship; each value indexes
    /// starTexArray, so it must lie between 0 and 3.
    /// </summary>
    public static int[] playerTTStarArray, playerChamStarArray;
    //GAME NAME STUFF
    Texture2D gameNameTex;
    /// <summary>
    /// gameNamePos eases toward nextGameNamePos in OnGUI; gameNameInPos is the shown position and
    /// gameNameOutPos, set in Start, hides the title above the top edge.
    /// </summary>
    float gameNameOutPos, gameNameInPos = 20*mul, gameNamePos, nextGameNamePos = 20*mul, gameNameVel;
    //INFO STUFF
    Texture2D mainMenuIconsTex;
    /// <summary>
    /// Shared fill textures, loaded only once per run because they are static.
    /// </summary>
    public static Texture2D blackFillTex, onePxWhite;
    //STAR TEXTURE
    public static Texture2D[] starTexArray, levelTexArray, controlsTexArray;
    Texture2D infoGmgTex;
    /// <summary>
    /// infoGmgPos slides the info panel between -76*mul, where only its lowest hit area stays on
    /// screen, and 0, where it is fully shown.
    /// </summary>
    float infoGmgPos = -76*mul, infoGmgPosNext = 0*mul, infoGmgVel;
    /// <summary>
    /// Tracks which of those two positions the panel toggle button should move to next.
    /// </summary>
    bool showingInfoGmg = true;
    /// <summary>
    /// Object holding the menu music source; settingsGui changes its volume and restarts it when
    /// music is turned back on.
    /// </summary>
    GameObject musicObj;
    //GAMECENTER
    public static bool gameCenterActive;
    /// <summary>
    /// Fields declared for a game-service button; none of the methods here read them.
    /// </summary>
    float gcBtnPos, gcBtnVel;
    //CAMERA STUFF
    float camRotateTime=0.2f;
    /// <summary>
    /// SmoothDampAngle velocities for the camera tilt, x for pitch and y for yaw, carried between
    /// frames.
    /// </summary>
    Vector2 camRotatelVel = new Vector2(0.2f, 0.2f);
    //SOUND STUFF
    public static AudioClip buttonClickSound;
    //STATS
    public static int[] achievementsArray = new int[]{
        737572, 737562, 737582, 737602, 737612, 737622, 737632, 734192, 737642, 737652, 737662, 737812, 737822, 737832, 737842, 871752
    };
    /// <summary>
    /// Nine counters loaded by loadData, one per entry in statsNamesArray and in the same order.
    /// </summary>
    public static int[] statsDataArray = new int[9];
    /// <summary>
    /// These names serve both as on-screen labels and as PlayerPrefs keys in loadData, so renaming
    /// an entry stops its saved count from loading.
    /// </summary>
    public static string[] statsNamesArray = new string[]{"Double Eagles", "Eagles", "Birdies", "Pars", "Bogeys", "+2 and Over", "Holes in One", "Water Hazards", "Out of Bounds"};
    /// <summary>
    /// Best score per course, read from keys made of "hs" plus the course name; 999 marks no score
    /// and is shown as "--".
    /// </summary>
    public static int[] hsDataArray = new int[5];
    /// <summary>
    /// Same order as levelTexArray and hsDataArray, and each name forms part of a PlayerPrefs key.
    /// </summary>
    public static string[] hsNamesArray = new string[]{"Countryside", "Ice Land", "Halloween", "Deserted", "Crystal Land"};
    /// <summary>
    /// Seconds, read in loadData and shown through formatTime on the stats screen.
    /// </summary>
    public static int totalTimePlayed = 0;
    //SCROLL VIEW STUFF
    int thumbStartX = 104*mul, thumbStartY = 60*mul, thumbDispX = 150*mul, thumbDispY = 108*mul, thumbWidth = 122*mul, thumbHeight = 78*mul, thumbLeftShift = 75*mul;
    /// <summary>
    /// x and y are grid cursors for the selection screens. scrollHeight is the stats content
    /// height; with the 200*mul visible height of scrollArea the normal scroll range is 0 to
    /// 265*mul.
    /// </summary>
    int x, y, scrollHeight = 465*mul;
    /// <summary>
    /// Only y is used: the current stats scroll offset, which may go below 0 or past the end while
    /// dragging before statsGui eases it back.
    /// </summary>
    Vector2 scrollVec = Vector2.zero;
    /// <summary>
    /// Per-frame scroll step from a drag, then the momentum after release; handleTouchEvents adds
    /// it to scrollVec.y.
    /// </summary>
    float scrollVal;
    /// <summary>
    /// Visible clip region for the stats text inside its panel, in native units times mul.
    /// </summary>
    Rect scrollArea = new Rect(0, 3*mul, 400*mul, 200*mul);
    public static string[] leaderboardsArray = new string[]{"mgg3d_countryside", "mgg3d_ice_land", "mgg3d_halloween", "mgg3d_deserted", "mgg3d_crystal_land", "mgg3d_tt_total_time_played"};
    /// <summary>
    /// Momentum direction flags chosen on release; they keep their value across frames until the
    /// next press or drag clears them.
    /// </summary>
    bool scrollTopEase, scrollBottomEase;
    /// <summary>
    /// SmoothDamp velocity used by statsGui when pulling an overscrolled list back into range.
    /// </summary>
    float scrollEaseVel;
    /// <summary>
    /// Touch positions in screen pixels, with y growing upward as Input.mousePosition reports it.
    /// </summary>
    int curY, prevY, curX, prevX;
    GUIStyle scrollBackStyle = new GUIStyle(), scrollFrontStyle = new GUIStyle();
    //MESSAGE STUFF
    string version = "v1.0.2";
    /// <summary>
    /// Built up by the constructor and Main and drawn on the About screen.
    /// </summary>
    string aboutTextString;
    /// <summary>
    /// Text shown by makeConfirmWindow on the MESSAGE screen.
    /// </summary>
    string messageConfirmTextString = string.Empty;
    /// <summary>
    /// Method name passed to Invoke when Yes is pressed, so it must exactly match a method of this
    /// component, as callbackResetGame and callbackRateGame do.
    /// </summary>
    string messageConfirmFunctionToCall = string.Empty;
    /// <summary>
    /// Destination screen set by each handler and applied by switchScreenAfterDelay.
    /// </summary>
    CUR_SCREEN screenToSwith;

    /// <summary>
    /// Runs when Unity creates the component, before Start: captures the static layout size as the
    /// native size that guiMatrix scales from and begins the About text with the title and version.
    /// </summary>
    public mainMenu() {
        nativeWidth = SCREEN_WIDTH;
        nativeHeight = SCREEN_HEIGHT;
        aboutTextString = "Mini Golf Game 3D\n" + version + "\n\n";
    }

    /// <summary>
    /// Appends the credits block and a website line to the About text started in the constructor;
    /// every call appends the block again.
    /// </summary>
    public virtual void Main() {
        aboutTextString = aboutTextString + "Copyright © Sample Studio\n\nDeveloped & Published by Sample Studio\nJane Doe\nJohn Roe\n\n";
        aboutTextString = aboutTextString + "Visit Sample Studio Website";
    }

    /// <summary>
    /// Sets up the menu each time its scene loads: restores saved preferences, sizes the buttons,
    /// loads fonts, styles and textures, picks the starting screen, readies the player models and
    /// music, and may open the rating prompt. Static assets are created only when missing, so they
    /// load once per run and survive later scene loads.
    /// </summary>
    public virtual void Start() {
        Time.timeScale = 1; //sometimes timescale is zero, i think it happens when game is paused, back or suspended, so fixed it;
        // Turns off GUILayout for this component, so OnGUI may only use GUI calls with fixed
        // rects.
        useGUILayout = false;
        // e.g. with nativeWidth 480 on a screen 960 pixels wide the x scale is 2, so a native rect
        // at x 150 lands at pixel 300.
        Vector3 guiScreenScale = new Vector3(Screen.width/nativeWidth, Screen.height/nativeHeight, 1);
        guiMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, guiScreenScale);
        // Runs early so soundEnabled, musicVol and selectedPlayer are already set when the music
        // volume and portrait are used further down.
        loadData();
        // Expects an object named camParent in the scene; Update moves and tilts it every frame.
        camParentObjTransform = GameObject.Find("camParent").transform;
        BUTTON_W = 180*mul;
        BUTTON_H = 50*mul;
        // Shifting right by 1 halves the free width to center the button; e.g. with mul 1 and
        // SCREEN_WIDTH 480 this gives (480-180)/2 = 150.
        BUTTON_X = (SCREEN_WIDTH-(180*mul))>>1;
        BUTTON_Y_START = SCREEN_HEIGHT/2 - 40*mul;
        BUTTON_Y_DISP = 55*mul;
        backBtnRect = new Rect(5*mul, SCREEN_HEIGHT - 55*mul, BUTTON_H, BUTTON_H);
        // Unity's overloaded bool test on Object is false when the reference is null or the asset
        // is destroyed, so each font loads only when missing.
        if(!font1) font1 = (Font)Resources.Load(resourcePrefix+"fonts/schoolhouse1");
        if(!font2) font2 = (Font)Resources.Load(resourcePrefix+"fonts/schoolhouse2");
        if(!font3) font3 = (Font)Resources.Load(resourcePrefix+"fonts/schoolhouse3");
        // Styles are static and built only while null, so every screen and any later Start reuse
        // the same instances; methods that recolor or realign them restore them afterwards.
        if(centerBigText == null){
            centerBigText = new GUIStyle();
            centerBigText.font = font1;
            centerBigText.normal.textColor = Color.white;
            centerBigText.alignment = TextAnchor.MiddleCenter;
        }
        if(centerSmallText == null){
            centerSmallText = new GUIStyle();
            centerSmallText.font = font2;
            centerSmallText.normal.textColor = Color.white;
            centerSmallText.alignment = TextAnchor.MiddleCenter;
        }
        if(centerSmallText2 == null){
            centerSmallText2 = new GUIStyle();
            centerSmallText2.font= font3;
            centerSmallText2.normal.textColor = Color.white;
            centerSmallText2.alignment = TextAnchor.MiddleCenter;
        }
        if(rightSmallText == null){
            rightSmallText = new GUIStyle();
            rightSmallText.font = font2;
            rightSmallText.normal.textColor = Color.white;
            rightSmallText.alignment = TextAnchor.UpperRight;
        }
        if(leftSmallText == null){
            leftSmallText = new GUIStyle();
            leftSmallText.font = font2;
            leftSmallText.normal.textColor = Color.white;
            leftSmallText.alignment = TextAnchor.UpperLeft;
        }
        if(leftSmallText2 == null){
            leftSmallText2 = new GUIStyle();
            leftSmallText2.font = font3;
            leftSmallText2.normal.textColor = Color.white;
            leftSmallText2.alignment = TextAnchor.UpperLeft;
        }
        if(btnStyle == null){
            btnStyle = new GUIStyle();
            btnStyle.font = font2;
            btnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix+"button_n");
            btnStyle.active.background = (Texture2D)Resources.Load(resourcePrefix+"button_h");
            btnStyle.normal.textColor = Color.black;
            btnStyle.active.textColor = Color.black;
            btnStyle.alignment = TextAnchor.MiddleCenter;
            // Nine-slice borders keep the rounded corners from stretching as button size changes
            // between screens.
            btnStyle.border.left = btnStyle.border.right = btnStyle.border.top = btnStyle.border.bottom = 14*mul;
            btnStyle.padding.bottom = 4*mul;
        }
        if(okBtnStyle == null){
            okBtnStyle = new GUIStyle();
            okBtnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix+"okBtn");
        }
        if(levelBtnStyle == null){
            levelBtnStyle = new GUIStyle();
            levelBtnStyle.normal.background = (Texture2D)Resources.Load("levelBtn_n");
            levelBtnStyle.active.background = (Texture2D)Resources.Load("levelBtn_h");
        }
        if(roundRectBox1 == null){
            roundRectBox1 = new GUIStyle();
            roundRectBox1.normal.background = (Texture2D)Resources.Load(resourcePrefix+"roundRectBox1");
            // Border widths for the nine-slice panel background used by the high scores, stats and
            // dialog boxes.
            roundRectBox1.border.left = roundRectBox1.border.right = roundRectBox1.border.top = roundRectBox1.border.bottom = 22*mul;
        }
        if(roundRectBox2 == null){
            roundRectBox2 = new GUIStyle();
            roundRectBox2.normal.background = (Texture2D)Resources.Load(resourcePrefix+"roundRectBox2");
            roundRectBox2.border.left = roundRectBox2.border.right = roundRectBox2.border.top = roundRectBox2.border.bottom = 7*mul;
        }
        // Instance styles, reassigned on every Start.
        facebookBtnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix+"facebookBtn");
        twitterBtnStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix+"twitterBtn");
        //LOAD USER DATA
        playerTimeArray = PlayerPrefsX.GetFloatArray("playerTimeArray", 0, TOTAL_LEVELS);
        // Per-hole time-trial stars use TOTAL_LEVELS entries; the championship array gets 45/9 = 5
        // entries, one per course, matching the index used in levelSelectGui.
        playerTTStarArray = PlayerPrefsX.GetIntArray("playerTTStarArray", 0, TOTAL_LEVELS);
        playerChamStarArray = PlayerPrefsX.GetIntArray("playerChamStarArray", 0, TOTAL_LEVELS/9);
        //-----
        //LOAD TEXUTures
        gameNameTex = (Texture2D)Resources.Load(resourcePrefix+"gameName");
        // Puts the title 30 units above its own height over the top edge as the hidden position,
        // and starts it there so it eases down to nextGameNamePos.
        gameNameOutPos = -gameNameTex.height-30;
        gameNamePos = gameNameOutPos;
        // Opens straight on a selection screen with the title kept hidden; the hole flag wins if
        // both are set, and only the flag used is cleared.
        if(showHoleSelectionOnStart){
            curScreen = CUR_SCREEN.SELECT_HOLE;
            nextGameNamePos = gameNameOutPos;
            showHoleSelectionOnStart = false;
        }else if(showLevelSelectionOnStart){
            curScreen = CUR_SCREEN.LEVEL_SELECET;
            nextGameNamePos = gameNameOutPos;
            showLevelSelectionOnStart = false;
        }
        //Reset Player position to Zero
        GameObject.Find("player").transform.position = Vector3.zero;
        //------
        if(playerCharObj == null){
            // Looks up the girl and boy models under the player object, index 0 and 1 as
            // selectedPlayer uses them.
            playerCharObj = new GameObject[2];
            playerCharObj[0] = GameObject.Find("player/girl");
            playerCharObj[1] = GameObject.Find("player/boy");
        }
        // Both models are enabled on every menu load.
        playerCharObj[0].SetActive(true);
        playerCharObj[1].SetActive(true);
        mainMenuIconsTex = (Texture2D)Resources.Load(resourcePrefix+"mainMenuIcons");
        if(!blackFillTex) blackFillTex = (Texture2D)Resources.Load("blackFill");
        if(!onePxWhite) onePxWhite = (Texture2D)Resources.Load("onePxWhite");
        infoGmgTex = (Texture2D)Resources.Load(resourcePrefix+"info-gmg");
        scrollBackStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix+"scrollBack");
        scrollBackStyle.border.left = scrollBackStyle.border.right = scrollBackStyle.border.top =scrollBackStyle.border.bottom = 5*mul;
        scrollFrontStyle.normal.background = (Texture2D)Resources.Load(resourcePrefix+"scrollFront");
        scrollFrontStyle.border.left = scrollFrontStyle.border.right = scrollFrontStyle.border.top =scrollFrontStyle.border.bottom = 4*mul;
        //Preload Textures
        if(starTexArray == null){
            // Preloads star images 0 to 3 so a star count can index the array directly.
            starTexArray = new Texture2D[4];
            for(i = 0; i < 4; i++)
                starTexArray[i] = (Texture2D)Resources.Load(resourcePrefix+"stars/"+i);
        }
        if(levelTexArray == null){
            levelTexArray = new Texture2D[5];
            for(i = 0; i < 5; i++)
                levelTexArray[i] = (Texture2D)Resources.Load(resourcePrefix+"level-images/"+i);
         }
        if(controlsTexArray == null){
            controlsTexArray = new Texture2D[4];
            for(i = 0; i < 4; i++)
                controlsTexArray[i] = (Texture2D)Resources.Load(resourcePrefix+"controls/"+i);
        }
        // Portraits for characters 0 and 1, reloaded on every Start.
        playersTexArray = new Texture2D[2];
         playersTexArray[0] = (Texture2D)Resources.Load(resourcePrefix+"players/0");
         playersTexArray[1] = (Texture2D)Resources.Load(resourcePrefix+"players/1");
        //------
        //Adjust Sound
         musicObj = GameObject.Find("music");
        // Applies the saved music level; e.g. musicVol 3 gives volume 0.75.
        musicObj.audio.volume = musicVol/4f;
        if(buttonClickSound == null)
            buttonClickSound = (AudioClip)Resources.Load("sounds/buttonClick");
        //------
        //ShowRatingDialog
        askForRating();
        //------
        if(!PlayerPrefs.HasKey("firstStartDone"))
            PlayerPrefs.SetInt("firstStartDone", 1);
    }

    /// <summary>
    /// May open the rating dialog at startup. It needs the firstStartDone key, which Start sets
    /// only after calling this, so the first launch never prompts, plus no userRated key for this
    /// version; Random.Range(0, 20) returns 0 to 19, so the roll succeeds about 1 time in 20. It
    /// switches curScreen at once, without the slide transition.
    /// </summary>
    public virtual void askForRating(){
        if(PlayerPrefs.HasKey("firstStartDone") && !PlayerPrefs.HasKey("userRated"+version) && UnityEngine.Random.Range(0, 20) == 10){
            //Show RateGameWindow
            messageConfirmTextString = "Love Mini Golf Game 3D?\nPlease rate it in the App Store!";
            messageConfirmFunctionToCall = "callbackRateGame";
            // Saved so Cancel or Yes in the dialog returns to the screen that was showing.
            prevScreen = curScreen;
            curScreen = CUR_SCREEN.MESSAGE;
        }
    }

    /// <summary>
    /// Per-frame logic: eases the camera rig toward its near position, tilts it from the
    /// accelerometer, feeds touches to the stats scroller and maps Escape to each screen's back
    /// action.
    /// </summary>
    public virtual void Update() {
        // Holds the rig at its far position for the first 0.15 s after load, then eases it in over
        // about 0.8 s.
        if(Time.timeSinceLevelLoad>0.15f)
            camAnimValue = Mathf.SmoothDamp(camAnimValue, camAnimTarget, ref camAnimVel, 0.8f);
        // Maps the eased value to depth, e.g. camAnimValue 0.5 gives z 51.
        float camParentNewZ = 40+camAnimValue*22;
        
        camParentObjTransform.position = new Vector3(camParentObjTransform.position.x, camParentObjTransform.position.y, camParentNewZ);
        
        //ROTATE CAMERA ACCORDING TO ACCELEROMETER DATA
        float destXRotate = Mathf.SmoothDampAngle(this.camParentObjTransform.rotation.eulerAngles.x, Mathf.Clamp(Input.acceleration.y + 0.5f, -0.6f, 0.6f) * 15, ref camRotatelVel.x, camRotateTime);
        // The rotation is rebuilt through Euler angles one axis at a time, so setting pitch leaves
        // yaw and roll at their current values.
        Quaternion destXRotation = camParentObjTransform.rotation;
        Vector3 destXeuler = destXRotation.eulerAngles;
        destXeuler.x = destXRotate;
        destXRotation.eulerAngles = destXeuler;
        camParentObjTransform.rotation = destXRotation;
            
        // Yaw follows acceleration.x with no offset, clamped the same way to within 9 degrees.
        float destYRotate = Mathf.SmoothDampAngle(this.camParentObjTransform.rotation.eulerAngles.y, Mathf.Clamp(Input.acceleration.x, -0.6f, 0.6f) * 15, ref camRotatelVel.y, camRotateTime);
        Quaternion destYRotation = camParentObjTransform.rotation;
        Vector3 destYeuler = destYRotation.eulerAngles;
        destYeuler.y = destYRotate;
        destYRotation.eulerAngles = destYeuler;
        camParentObjTransform.rotation = destYRotation;
        //----------
        
        if(curScreen == CUR_SCREEN.STATS)
            handleTouchEvents();
        // Escape repeats what each screen's back button does; on the main menu it quits the
        // application.
        if(Input.GetKeyUp(KeyCode.Escape)){
            switch(curScreen){
                case CUR_SCREEN.MAIN_MENU:
                    Application.Quit();
                    break;
                    
                case CUR_SCREEN.LEVEL_SELECET:
                    nextGameNamePos = gameNameInPos;
                    playButtonClickSound();
                    btnAnimTarget = 1;
                    screenToSwith = CUR_SCREEN.MAIN_MENU;
                    Invoke("switchScreenAfterDelay", 0.2f);
                    break;
                    
                case CUR_SCREEN.SELECT_HOLE:
                    playButtonClickSound();
                    btnAnimTarget = 1;
                    screenToSwith = CUR_SCREEN.LEVEL_SELECET;
                    Invoke("switchScreenAfterDelay", 0.2f);
                    break;
                    
                case CUR_SCREEN.SETTINGS:
                    playButtonClickSound();
                    nextGameNamePos = gameNameInPos;
                    btnAnimTarget = 1;
                    screenToSwith = CUR_SCREEN.MAIN_MENU;
                    Invoke("switchScreenAfterDelay", 0.2f);
                    break;
                
                case CUR_SCREEN.HIGH_SCORES:
                    playButtonClickSound();
                    nextGameNamePos = gameNameInPos;
                    btnAnimTarget = 1;
                    screenToSwith = CUR_SCREEN.MAIN_MENU;
                    Invoke("switchScreenAfterDelay", 0.2f);
                    break;
                
                case CUR_SCREEN.STATS:
                    playButtonClickSound();
                    nextGameNamePos = gameNameInPos;
                    btnAnimTarget = 1;
                    screenToSwith = CUR_SCREEN.MAIN_MENU;
                    Invoke("switchScreenAfterDelay", 0.2f);
                    break;
                
                case CUR_SCREEN.ABOUT:
                    nextGameNamePos = gameNameInPos;
                    // Hides the info panel on the way back from About, matching that screen's back
                    // button.
                    infoGmgPosNext = -76*mul;
                    showingInfoGmg = false;
                    playButtonClickSound();
                    btnAnimTarget = 1;
                    screenToSwith = CUR_SCREEN.MAIN_MENU;
                    Invoke("switchScreenAfterDelay", 0.2f);
                    break;
                    
                case CUR_SCREEN.MESSAGE:
                    playButtonClickSound();
                    btnAnimTarget = 1;
                    // Returns from the dialog to the screen it was opened from, like Cancel.
                    screenToSwith = prevScreen;
                    Invoke("switchScreenAfterDelay", 0.2f);
                    break;
            }
        }
    }

    /// <summary>
    /// Draws the current screen each GUI event, after easing the shared slide and title animations.
    /// </summary>
    public virtual void OnGUI() {
     
        // Must come before any drawing, because every rect below is in native units.
        GUI.matrix = guiMatrix;
        // While a scene loads only the label is drawn, so no other button can fire.
        if(loading){
            GUI.Label(new Rect((SCREEN_WIDTH-(280*mul))>>1, (SCREEN_HEIGHT-(25*mul))>>1, 280*mul, 25*mul), "Loading...", centerSmallText);
        }else{
            // Waits 0.4 s so the first screen starts fully off screen and then slides in.
            if(Time.timeSinceLevelLoad>0.4f)
                btnAnimValue = Mathf.SmoothDamp(btnAnimValue, btnAnimTarget, ref btnAnimVel, 0.1f);
            // The title stays where it is while the dialog is open, and it is drawn only once it
            // is more than 5 units below its hidden position.
            if(Time.timeSinceLevelLoad > 0.4f && curScreen != CUR_SCREEN.MESSAGE){
                gameNamePos = Mathf.SmoothDamp(gameNamePos, nextGameNamePos, ref gameNameVel, 0.3f);
                    if(gameNamePos>gameNameOutPos+5)
                        GUI.DrawTexture(new Rect((SCREEN_WIDTH-gameNameTex.width)>>1, gameNamePos, gameNameTex.width, gameNameTex.height), gameNameTex);
            }
            switch(curScreen){
                case CUR_SCREEN.MAIN_MENU:
                    mainMenuGui();
                    break;
                    
                case CUR_SCREEN.LEVEL_SELECET:
                    levelSelectGui();
                    break;
                
                case CUR_SCREEN.SELECT_HOLE:
                    selectHoleGui();
                    break;
                    
                case CUR_SCREEN.SETTINGS:
                    settingsGui();
                    break;
                
                case CUR_SCREEN.HIGH_SCORES:
                    highScoresGui();
                    break;
                
                case CUR_SCREEN.STATS:
                    statsGui();
                    break;
                
                case CUR_SCREEN.ABOUT:
                    aboutGui();
                    break;
            
                case CUR_SCREEN.MESSAGE:
                    // y is the centered top edge minus btnAnimValue times that edge plus 200*mul,
                    // so at 1 the dialog sits 200*mul above the screen and at 0 it is centered.
                    makeConfirmWindow(new Rect((SCREEN_WIDTH-(420*mul))>>1, (((SCREEN_HEIGHT-(170*mul))>>1) - btnAnimValue*(((SCREEN_HEIGHT-(170*mul))>>1)+(200*mul))), 420*mul, 170*mul));
                    break;
            }
        }
    }

    /// <summary>
    /// Second half of every screen change, called by Invoke 0.2 s after btnAnimTarget went to 1:
    /// shows screenToSwith and sets the target back to 0 so the new screen slides in.
    /// </summary>
    public virtual void switchScreenAfterDelay() {
        btnAnimTarget = 0;
        curScreen = screenToSwith;
    }

    /// <summary>
    /// Draws the main menu: two mode buttons, the icon strip with invisible hit areas, the info
    /// panel and the character picker, each sliding with btnAnimValue.
    /// </summary>
    public virtual void mainMenuGui() {
        // Make the first button.
        if(GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + (btnAnimValue*SCREEN_HEIGHT), BUTTON_W, BUTTON_H), "Championship", btnStyle)) {
            // Both mode buttons lead to course selection; only gameMode differs, which decides
            // what a course pick does there. The button sits a full screen height lower while
            // btnAnimValue is 1.
            playButtonClickSound();
            gameMode = GAME_MODES.CHAMPIONSHIP;
            nextGameNamePos = gameNameOutPos;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.LEVEL_SELECET;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
        // Make the second button.
        if(GUI.Button(new Rect(BUTTON_X, BUTTON_Y_START + BUTTON_Y_DISP + (btnAnimValue*SCREEN_HEIGHT), BUTTON_W, BUTTON_H), "Timed Mode", btnStyle)) {
            playButtonClickSound();
            gameMode = GAME_MODES.TIME_TRIAL;
            nextGameNamePos = gameNameOutPos;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.LEVEL_SELECET;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
        
        //MENU ICONS IMG
        GUI.DrawTexture(new Rect(((SCREEN_WIDTH-(305*mul))>>1) - 7*mul, SCREEN_HEIGHT - 70*mul + (btnAnimValue*500*mul), 305*mul, 46*mul), mainMenuIconsTex);
        
        //DRAW MENU ICON BTNS
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0);
        // GUI.color alpha was just set to 0, so this and the next two buttons are invisible hit
        // areas over the icon strip drawn above; their x offsets of 0, 115 and 235 units open High
        // Scores, Settings and Stats.
        if(GUI.Button(new Rect(((SCREEN_WIDTH-(305*mul))>>1) - 7*mul, SCREEN_HEIGHT - 75*mul, 90*mul, 65*mul), string.Empty)){
            playButtonClickSound();
            nextGameNamePos = gameNameOutPos;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.HIGH_SCORES;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
        
        if(GUI.Button(new Rect(((SCREEN_WIDTH-(305*mul))>>1) - 7*mul + 115*mul, SCREEN_HEIGHT - 75*mul, 90*mul, 65*mul), string.Empty)){
            playButtonClickSound();
            nextGameNamePos = gameNameOutPos;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.SETTINGS;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
        
        if(GUI.Button(new Rect(((SCREEN_WIDTH-(305*mul))>>1) - 7*mul + 235*mul, SCREEN_HEIGHT - 75*mul, 90*mul, 65*mul), string.Empty)){
            playButtonClickSound();
            nextGameNamePos = gameNameOutPos;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.STATS;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
        // Restores alpha, since GUI.color affects everything drawn after it.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
        //DRAW INFO IMAGE
        if(Time.timeSinceLevelLoad>0.4f)
            infoGmgPos = Mathf.SmoothDamp(infoGmgPos, infoGmgPosNext, ref infoGmgVel, 0.1f);
        // The panel slides 100*mul to the right as btnAnimValue goes to 1, and down from
        // infoGmgPos when shown.
        GUI.DrawTexture(new Rect((SCREEN_WIDTH-(70*mul)+(btnAnimValue*100*mul)), infoGmgPos, 52*mul, 106*mul), infoGmgTex);
        //ADDED BUTTONS TOO
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0);
        // Three stacked invisible hit areas over the panel, each moving with infoGmgPos: the top
        // one opens an external store search, the middle one opens About, and the bottom one, 50
        // units tall, toggles the panel.
        if(GUI.Button(new Rect(SCREEN_WIDTH-(70*mul), infoGmgPos, 52*mul, 38*mul), string.Empty)){
            playButtonClickSound();
            Application.OpenURL("market://search?q=samplestudio");
        }
        if(GUI.Button(new Rect(SCREEN_WIDTH-(70*mul), infoGmgPos+(38*mul), 52*mul, 38*mul), string.Empty)){
            playButtonClickSound();
            nextGameNamePos = gameNameOutPos;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.ABOUT;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
        // Toggles the panel between shown at 0 and tucked at -76*mul.
        if(GUI.Button(new Rect(SCREEN_WIDTH-(70*mul), infoGmgPos+(76*mul), 52*mul, 50*mul), string.Empty)){
            playButtonClickSound();
            if(showingInfoGmg){
                infoGmgPosNext = -76*mul;
                showingInfoGmg = false;
            }else{
                infoGmgPosNext = 0;
                showingInfoGmg = true;
            }
        }
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
        // Restores alpha and sets it to 0 again for the invisible character picker button.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0);
        if(GUI.Button(new Rect(15*mul, 10*mul, 70*mul, 70*mul), string.Empty)){
            // Flips between characters 0 and 1 and saves the choice right away.
            if(selectedPlayer == 0) selectedPlayer = 1;
            else selectedPlayer = 0;
            PlayerPrefs.SetInt("selectedPlayer", selectedPlayer); //SAVE CHOICE
            playButtonClickSound();
        }
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
        // Portrait indexed by selectedPlayer, so that value must be 0 or 1.
        GUI.DrawTexture(new Rect(15*mul-(btnAnimValue*100*mul), 10*mul, 70*mul, 70*mul), playersTexArray[selectedPlayer]);
        // The static style is shared with other screens, so it is turned black for this label and
        // set back to white right after.
        centerSmallText2.normal.textColor = Color.black;
        GUI.Label(new Rect(0*mul-(btnAnimValue*100*mul), 80*mul, 100*mul, 20*mul), "Tap to Change", centerSmallText2);
        centerSmallText2.normal.textColor = Color.white;
    }

    /// <summary>
    /// Draws the five course thumbnails. In championship mode a pick loads that course's first hole
    /// and a Continue button resumes the saved game; in time-trial mode a pick opens hole
    /// selection.
    /// </summary>
    public virtual void levelSelectGui() {
        // The heading rises 60*mul above its place as btnAnimValue goes to 1.
        GUI.Label(new Rect((SCREEN_WIDTH-(200*mul))>>1, 12*mul-btnAnimValue*60*mul, 200*mul, 30*mul), "Select Course", centerSmallText);
        //START GUI GROUP
        GUI.BeginGroup(new Rect((SCREEN_WIDTH-(480*mul))>>1, ((SCREEN_HEIGHT-(320*mul))>>1)+(btnAnimValue*SCREEN_HEIGHT), 480*mul, 320*mul));
        // The grid cursor restarts on every GUI event.
        x = 0;
        y = 0;
        // Layout in units of mul: row 0 holds courses 0 and 1 at x 104 and 254; row 1 holds
        // courses 2 to 4, pulled left by 75, at x 29, 179 and 329. Rows sit at y 60 and 168.
        for(i = 0; i < 5; i++){
            // The button is 5*mul larger on each side than the thumbnail drawn over it, so its
            // frame shows as a border.
            if(GUI.Button(new Rect(thumbStartX + x * thumbDispX-5*mul-((i<=1) ? 0 : thumbLeftShift), thumbStartY + y * thumbDispY-5*mul, thumbWidth+10*mul, thumbHeight+10*mul), string.Empty, levelBtnStyle)){
                playButtonClickSound();
                ballScript.currentCourse = i;
                // Championship starts at the course's first hole, e.g. course 2 gives hole 18 and
                // loads scene "19"; chamGameContinued false marks a fresh game.
                if(gameMode == GAME_MODES.CHAMPIONSHIP){
                    loading = true;
                    ballScript.currentHole = i*9;
                    chamGameContinued = false;
                    Application.LoadLevel(""+(ballScript.currentHole+1));
                }else{
                    // Time trial keeps currentCourse set above and moves to hole selection.
                    btnAnimTarget = 1;
                    screenToSwith = CUR_SCREEN.SELECT_HOLE;
                    Invoke("switchScreenAfterDelay", 0.2f);
                }
            }
            GUI.DrawTexture(new Rect(thumbStartX + x * thumbDispX-((i<=1) ? 0 : thumbLeftShift), thumbStartY + y * thumbDispY, thumbWidth, thumbHeight), levelTexArray[i]);
            
            if(gameMode == GAME_MODES.CHAMPIONSHIP){
                // A translucent black strip across the thumbnail's bottom 21 units backs the star
                // image.
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.4f);
                GUI.DrawTexture(new Rect(thumbStartX + x * thumbDispX-((i<=1) ? 0 : thumbLeftShift), thumbStartY + y * thumbDispY + thumbHeight-21*mul, thumbWidth, 21*mul), blackFillTex);
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
                // Champion stars for course i, with the stored count picking one of the four star
                // images.
                GUI.DrawTexture(new Rect(thumbStartX + x * thumbDispX+3*mul-((i<=1) ? 0 : thumbLeftShift), thumbStartY + y * thumbDispY + thumbHeight-18*mul, 51*mul, 15*mul), starTexArray[playerChamStarArray[i]]);
            }
            
            x++;
            // After course 1 the cursor wraps to the next row, so the remaining three courses
            // share row 1.
            if(x == 2 && i == 1){
                y++;
                x = 0;
            }
        }
        GUI.EndGroup();
        if(gameMode == GAME_MODES.CHAMPIONSHIP){
            // With no saved championship, Continue is drawn half transparent and disabled.
            if(chamCurrentCourse == 999){
                GUI.enabled = false;
                GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.5f);
            }
                
            //OK BTN
            if(GUI.Button(new Rect(SCREEN_WIDTH-(255*mul)+(btnAnimValue*270*mul), backBtnRect.y, 250*mul, BUTTON_H), "Continue Saved Game", btnStyle)) {
                playButtonClickSound();
                ballScript.currentCourse = chamCurrentCourse;
                ballScript.currentHole = chamCurrentHole;
                chamGameContinued = true;
                loading = true;
                Application.LoadLevel(""+(ballScript.currentHole+1));
            }
            // Re-enables GUI and restores alpha whether or not the button was disabled, so later
            // widgets are not affected.
            GUI.enabled = true;
            GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
        }
        //BACK BTN
        if(GUI.Button(new Rect(5*mul-(btnAnimValue*100*mul), SCREEN_HEIGHT - 55*mul, BUTTON_H, BUTTON_H), "<<", btnStyle)) {
            nextGameNamePos = gameNameInPos;
            playButtonClickSound();
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.MAIN_MENU;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
    }

    /// <summary>
    /// Draws the nine time-trial holes of ballScript.currentCourse with their stars; a pick loads
    /// that hole's scene.
    /// </summary>
    public virtual void selectHoleGui() {
        GUI.Label(new Rect((SCREEN_WIDTH-(200*mul))>>1, 30*mul-btnAnimValue*60*mul, 200*mul, 30*mul), "Select Hole", centerSmallText);
        //START GUI GROUP
        GUI.BeginGroup(new Rect((SCREEN_WIDTH-(480*mul))>>1, ((SCREEN_HEIGHT-(320*mul))>>1)+(btnAnimValue*SCREEN_HEIGHT), 480*mul, 320*mul));
        // The grid cursor restarts on every GUI event.
        x = 0;
        y = 0;
        // Layout in native units: holes 1 to 5 at x 47, 127, 207, 287, 367 and y 100; holes 6 to 9
        // shifted right by 40 to x 87 to 327 at y 180.
        for(i = 0; i < 9; i++){
            if(GUI.Button(new Rect((47+x*80+((i<=4) ? 0 : 40))*mul, (100+y*80)*mul, 64*mul, 45*mul), string.Empty+(i+1), btnStyle)){
                playButtonClickSound();
                loading = true;
                // Global hole index, e.g. course 1 and button 4 (i = 3) give hole 12, which loads
                // scene "13".
                ballScript.currentHole = ballScript.currentCourse*9+i;
                Application.LoadLevel(""+(ballScript.currentHole+1));
            }
            // Stars sit 45 units below each button and read the same global index as the load.
            GUI.DrawTexture(new Rect((47+x*80+((i<=4) ? 0 : 40)+6)*mul, (100+y*80+45)*mul, 51*mul, 15*mul), starTexArray[playerTTStarArray[ballScript.currentCourse*9+i]]);
            
            x++;
            if(x == 5){
                y++;
                x = 0;
            }
        }
        GUI.EndGroup();
        // Make the back button.
        if(GUI.Button(new Rect(5*mul-(btnAnimValue*100*mul), SCREEN_HEIGHT - 55*mul, BUTTON_H, BUTTON_H), "<<", btnStyle)) {
            playButtonClickSound();
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.LEVEL_SELECET;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
    }

    /// <summary>
    /// Draws the control scheme picker, handedness, guide dots, sound, music and reset buttons;
    /// each change is saved to PlayerPrefs at once.
    /// </summary>
    public virtual void settingsGui() {
        //START GUI GROUP
        GUI.BeginGroup(new Rect((SCREEN_WIDTH-(480*mul))>>1, ((SCREEN_HEIGHT-(320*mul))>>1)+(btnAnimValue*SCREEN_HEIGHT), 480*mul, 320*mul));
        // Labels and buttons here are placed inside the sliding 480 by 320 group.
        GUI.Label(new Rect(38*mul, 35*mul, 100*mul, 20*mul), "CONTROLS:", leftSmallText2);
        // Make the left list control button.
        if(GUI.Button(new Rect(37*mul, 60*mul, 110*mul, 130*mul), string.Empty, levelBtnStyle)) {
            // Steps to the next scheme, skips UP_DOWN, and wraps to SET_POWER after DRAG.
            controlMode++;
            if(controlMode == CONTROLS.UP_DOWN)
                controlMode++;
            if(controlMode > CONTROLS.DRAG)
                controlMode = CONTROLS.SET_POWER;
            PlayerPrefs.SetInt("controlMode", (int)controlMode);
            playButtonClickSound();
        }
        // Image and name are indexed by (int)controlMode, so the enum value must lie inside both
        // four-entry arrays.
        GUI.DrawTexture(new Rect(42*mul, 65*mul, 100*mul, 100*mul), controlsTexArray[(int)controlMode]);
        GUI.Label(new Rect(41*mul, 166*mul, 100*mul, 20*mul), controlNames[(int)controlMode], centerSmallText2);

        // Make the right hand button.
        if(GUI.Button(new Rect(33*mul, 210*mul, 200*mul, 45*mul), handMode + " Handed", btnStyle)) {
            // The button label prints the enum name followed by "Handed", e.g. "Right Handed".
            if(handMode == HAND_MODE.Right)
                handMode = HAND_MODE.Left;
            else
                handMode = HAND_MODE.Right;
            PlayerPrefs.SetInt("handMode", (int)handMode);
            playButtonClickSound();
        }
        GUI.Label(new Rect(251*mul, 35*mul, 100*mul, 20*mul), "SETTINGS:", leftSmallText2);
        // Make the right guide dots enable/disable button.
        if(GUI.Button(new Rect(247*mul, 60*mul, 200*mul, 45*mul), "Guide Dots: "+((guideDotsEnabled == false) ? "OFF" : "ON"), btnStyle)) {
            // Flips guide dots and saves them as 0 or 1.
            if(guideDotsEnabled)
                guideDotsEnabled = false;
            else
                guideDotsEnabled = true;
            PlayerPrefs.SetInt("guideDotsEnabled", ((guideDotsEnabled == false) ? 0 : 1));
            playButtonClickSound();
        }
        // Make the right sound fx button.
        if(GUI.Button(new Rect(247*mul, 113*mul, 200*mul, 45*mul), "Sound FX: "+((soundEnabled == false) ? "OFF" : "ON"), btnStyle)) {
            // Flips sound effects; the click sound played right after already uses the new
            // setting.
            if(soundEnabled)
                soundEnabled = false;
            else
                soundEnabled = true;
            PlayerPrefs.SetInt("soundEnabled", ((soundEnabled == false) ? 0 : 1));
            playButtonClickSound();
        }
        // Cycles 0 to 4 and back to 0; e.g. 3 shows "75%" and sets volume 0.75, while 0 shows OFF.
        if(GUI.Button(new Rect(247*mul, 157*mul, 200*mul, 45*mul), "Music: "+((musicVol <= 0) ? "OFF" : ""+(musicVol*25)+"%"), btnStyle)) {
            musicVol++;
            if(musicVol > 4) musicVol = 0;
            musicObj.audio.volume = musicVol/4f;
            PlayerPrefs.SetInt("musicVol", musicVol); //SAVE DATA
            // Restarts music that is not playing once the level is above 0.
            if(musicVol > 0 && !musicObj.audio.isPlaying)
                musicObj.audio.Play();
            playButtonClickSound();
        }
        
        //RESET BUTTON
        if(GUI.Button(new Rect(247*mul, 210*mul, 200*mul, 45*mul), "Reset Game", btnStyle)) {
            // Opens the confirm dialog wired to callbackResetGame and remembers Settings as the
            // screen to return to.
            messageConfirmTextString = "Are you sure you want to reset the game?\nAll game progress and settings will be lost.\n(Requires Restart)";
            messageConfirmFunctionToCall = "callbackResetGame";
            prevScreen = curScreen;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.MESSAGE;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
        
        //END GUI GROUP
        GUI.EndGroup();
        // Make the back button.
        if(GUI.Button(new Rect(5*mul-(btnAnimValue*100*mul), SCREEN_HEIGHT - 55*mul, BUTTON_H, BUTTON_H), "<<", btnStyle)) {
            playButtonClickSound();
            nextGameNamePos = gameNameInPos;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.MAIN_MENU;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
    }

    /// <summary>
    /// Draws the five per-course best scores in two columns inside a sliding panel.
    /// </summary>
    public virtual void highScoresGui() {
        GUI.Label(new Rect((SCREEN_WIDTH-(200*mul))>>1, 15*mul-btnAnimValue*60*mul, 200*mul, 30*mul), "Local High Scores", centerBigText);
        //START GUI GROUP
        GUI.BeginGroup(new Rect((SCREEN_WIDTH-(400*mul))>>1, ((SCREEN_HEIGHT-(165*mul))>>1)+(btnAnimValue*SCREEN_HEIGHT), 400*mul, 165*mul));
        // Panel background drawn at the group's origin, so it fills the whole group.
        GUI.Box(new Rect(0,0, 400*mul, 165*mul), string.Empty, roundRectBox1);
        // The shared left style is set to right alignment for the names column and restored on the
        // next line.
        leftSmallText.alignment = TextAnchor.UpperRight;
        GUI.Label(new Rect(30*mul, 22*mul, 200*mul, 165*mul), hsNamesArray[0]+" :\n"+hsNamesArray[1]+" :\n"+hsNamesArray[2]+" :\n"+hsNamesArray[3]+" :\n"+hsNamesArray[4]+" :", leftSmallText);
        leftSmallText.alignment = TextAnchor.UpperLeft;
        // 999 is the no-score value from loadData and shows as "--".
        GUI.Label(new Rect(200*mul+40*mul, 22*mul, 200*mul, 165*mul), ((hsDataArray[0] != 999) ? ""+hsDataArray[0] : "--")+"\n"+((hsDataArray[1] != 999) ? ""+hsDataArray[1] : "--")+"\n"+((hsDataArray[2] != 999) ? ""+hsDataArray[2] : "--")+"\n"+((hsDataArray[3] != 999) ? ""+hsDataArray[3] : "--")+"\n"+((hsDataArray[4] != 999) ? ""+hsDataArray[4] : "--"), leftSmallText);
        GUI.EndGroup();
        // Make the back button.
        if(GUI.Button(new Rect(5*mul-(btnAnimValue*100*mul), SCREEN_HEIGHT - 55*mul, BUTTON_H, BUTTON_H), "<<", btnStyle)) {
            playButtonClickSound();
            nextGameNamePos = gameNameInPos;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.MAIN_MENU;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
    }
    
    /// <summary>
    /// Draws the scrolling stats list, its custom scrollbar and the back button; handleTouchEvents
    /// in Update supplies the scroll offset.
    /// </summary>
    public virtual void statsGui() {
        // Only while nothing is pressed, an overscrolled list eases back to 0 or to the end at
        // 265*mul (scrollHeight minus the visible height).
        if(!Input.GetMouseButton(0)){
            if( scrollVec.y < 0 ) //scroll top
            {
                scrollVec.y = Mathf.SmoothDamp( scrollVec.y, 0, ref scrollEaseVel, 0.2f );
            }
            else if( scrollVec.y > scrollHeight - scrollArea.height ) // scroll bottom
            {
                scrollVec.y = Mathf.SmoothDamp( scrollVec.y, scrollHeight - scrollArea.height, ref scrollEaseVel, 0.2f );
            }
        }
        
        GUI.Label(new Rect((SCREEN_WIDTH-(200*mul))>>1, 15*mul-btnAnimValue*60*mul, 200*mul, 30*mul), "Stats", centerBigText);
        //START GUI GROUP
        GUI.BeginGroup(new Rect((SCREEN_WIDTH-(400*mul))>>1, ((SCREEN_HEIGHT-(210*mul))>>1)+(btnAnimValue*SCREEN_HEIGHT), 400*mul, 210*mul));
        // Panel background drawn at the group's origin, filling the whole group.
        GUI.Box(new Rect(0,0, 400*mul, 210*mul), string.Empty, roundRectBox1);
        
        // Nested group clips the label text to scrollArea.
        GUI.BeginGroup(scrollArea);
        leftSmallText.alignment = TextAnchor.UpperRight;
        // Names column, right-aligned; the "\n\n" spacing must match the values column so each
        // value lines up with its name.
        GUI.Label(new Rect(30*mul, 20*mul-scrollVec.y, 200*mul, scrollHeight), "Total Time Played :\n\n"+statsNamesArray[0]+" :\n\n"+statsNamesArray[1]+" :\n\n"+statsNamesArray[2]+" :\n\n"+statsNamesArray[3]+" :\n\n"+statsNamesArray[4]+" :\n\n"+statsNamesArray[5]+" :\n\n"+statsNamesArray[6]+" :\n\n"+statsNamesArray[7]+" :\n\n"+statsNamesArray[8]+" :", leftSmallText);
        leftSmallText.alignment = TextAnchor.UpperLeft;
        // Values column; total time shows "--" while it is 0, otherwise formatTime output.
        GUI.Label(new Rect(200*mul+40*mul, 20*mul-scrollVec.y, 200*mul, scrollHeight), ((totalTimePlayed > 0) ? formatTime(totalTimePlayed) : "--")+"\n\n"+statsDataArray[0]+"\n\n"+statsDataArray[1]+"\n\n"+statsDataArray[2]+"\n\n"+statsDataArray[3]+"\n\n"+statsDataArray[4]+"\n\n"+statsDataArray[5]+"\n\n"+statsDataArray[6]+"\n\n"+statsDataArray[7]+"\n\n"+statsDataArray[8], leftSmallText);
        GUI.EndGroup();
        
        // Scrollbar track, 10 units wide near the right edge.
        GUI.Box(new Rect(scrollArea.width-(22*mul), 10*mul, 10*mul, scrollArea.height-(16*mul)), string.Empty, scrollBackStyle);
        // The thumb is 70 units tall. Overscrolled at the top, it shrinks by the overscroll, e.g.
        // y = -20 gives 50, and never goes below 8; at the bottom it shrinks the same way while
        // pinned to the track end. Otherwise its top is 11 plus 112 times y over 265 (mul 1), e.g.
        // y = 132.5 puts it at 67.
        if( scrollVec.y < -1 ) //scroll top
            GUI.Box(new Rect(scrollArea.width-(21*mul), 11*mul, 8*mul, 70*mul + Mathf.Clamp(scrollVec.y, -62*mul, 0)), string.Empty, scrollFrontStyle);
        else if( scrollVec.y > scrollHeight-scrollArea.height+1 ) // scroll bottom
            GUI.Box(new Rect(scrollArea.width-(21*mul), 11*mul+(scrollArea.height-(72*mul)-(16*mul))+Mathf.Clamp(scrollVec.y-(scrollHeight - scrollArea.height), 0, 62*mul), 8*mul, 70*mul-Mathf.Clamp(scrollVec.y-(scrollHeight - scrollArea.height), 0, 62*mul)), string.Empty, scrollFrontStyle);
        else
            GUI.Box(new Rect(scrollArea.width-(21*mul), 11*mul+(scrollArea.height-(72*mul)-(16*mul))/((scrollHeight - scrollArea.height)/scrollVec.y), 8*mul, 70*mul), string.Empty, scrollFrontStyle);
        
        // Closes the outer panel group opened above the nested scroll group.
        GUI.EndGroup();
        // Make the back button.
        if(GUI.Button(new Rect(5*mul-(btnAnimValue*100*mul), SCREEN_HEIGHT - 55*mul, BUTTON_H, BUTTON_H), "<<", btnStyle)) {
            playButtonClickSound();
            nextGameNamePos = gameNameInPos;
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.MAIN_MENU;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
    }

    /// <summary>
    /// Turns a vertical drag into scrollVal and adds it to scrollVec.y every frame, with momentum
    /// after release. While the list is past either end the step is divided by 3, so it resists
    /// overscrolling.
    /// </summary>
    public virtual void handleTouchEvents() {
        if(Input.GetMouseButtonDown(0)){
            // A new press records its start point so the first drag frame measures from here.
            prevX = (int)Input.mousePosition.x;
            prevY = (int)Input.mousePosition.y;
            curY = prevY;

            // Any new touch cancels momentum from the previous fling.
            scrollTopEase = false;
            scrollBottomEase = false;
        }
        else if(Input.GetMouseButton(0)){
            // While held, scrollVal is the per-frame change in screen y; e.g. moving the finger up
            // 12 pixels gives 12, which raises scrollVec.y and moves the text up. A frame with no
            // movement leaves it 0.
            curX = (int)Input.mousePosition.x;
            curY = (int)Input.mousePosition.y;
            
            scrollTopEase = false;
            scrollBottomEase = false;
            scrollVal = 0;
            // prevY follows the finger only when it moved, so each step is the change since the
            // last moving frame.
            if(curY > prevY){
                scrollVal = (curY - prevY);
                prevY = curY;
            }else if(curY < prevY){
                scrollVal = (curY - prevY);
                prevY = curY;
            }
        }
        
        // On release the last drag step becomes momentum if it exceeds 2*mul in either direction;
        // a slow release leaves both flags false and stops at once.
        if(!Input.GetMouseButton(0)){
            if( scrollVal > 2*mul )
            {
                scrollTopEase = false;
                scrollBottomEase = true;
            } else if( scrollVal < -2*mul )
            {
                scrollTopEase = true;
                scrollBottomEase = false;
            }
            
            // Momentum decays by 1.1 each frame, e.g. 12 becomes about 10.9, then 9.9; the flags
            // stay set, so the decay continues until the next touch.
            if( scrollTopEase )
            {
                scrollVal /= 1.1f;
                if( scrollVal > 0 )
                    scrollVal = 0;
            }
            else if( scrollBottomEase )
            {
                scrollVal /= 1.1f;
                if( scrollVal < 0 )
                    scrollVal = 0;
            }
            else
            {
                // No fling was chosen, so the list stops dead.
                scrollVal = 0;
            }
        }
        
        // Scroll
        if(scrollVec.y < 0 || scrollVec.y > (scrollHeight - scrollArea.height))
            scrollVec.y = scrollVec.y + (scrollVal / 3);
        else
            scrollVec.y = scrollVec.y + scrollVal;
    }
    
    /// <summary>
    /// Draws the About text, a link underline with an invisible link button, and rate, social and
    /// back buttons.
    /// </summary>
    public virtual void aboutGui() {
        // Draws the text first in black shifted by 1*mul, then in white on top, as a drop shadow;
        // the static style is set back to white for other screens.
        centerSmallText.normal.textColor = Color.black;
        GUI.Label(new Rect(1*mul, 1*mul+btnAnimValue*SCREEN_HEIGHT, SCREEN_WIDTH, SCREEN_HEIGHT-60*mul), aboutTextString, centerSmallText);
        centerSmallText.normal.textColor = Color.white;
        GUI.Label(new Rect(0, 0+btnAnimValue*SCREEN_HEIGHT, SCREEN_WIDTH, SCREEN_HEIGHT-60*mul), aboutTextString, centerSmallText);
        // One-pixel white line under the website line, slid down with the text.
        GUI.DrawTexture(new Rect(((SCREEN_WIDTH-(225*mul))>>1), ((SCREEN_HEIGHT>>1)+78*mul)+btnAnimValue*SCREEN_HEIGHT, 225*mul, 1*mul), onePxWhite);
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0);
        // Invisible hit area over the website line; alpha is restored right after. Unlike the
        // text, it does not slide with btnAnimValue.
        if(GUI.Button(new Rect(((SCREEN_WIDTH-(230*mul))>>1), ((SCREEN_HEIGHT>>1)+50*mul), 230*mul, 40*mul), string.Empty)){
            playButtonClickSound();
            Application.OpenURL("http://www.samplestudio.example/");
        }
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
        // Make the rate button.
        if(GUI.Button(new Rect(SCREEN_WIDTH-(205*mul)+(btnAnimValue*200*mul), backBtnRect.y, 200*mul, BUTTON_H), "Rate This Game", btnStyle)) {
            // Opens the store page; this button slides in from the right edge.
            playButtonClickSound();
            Application.OpenURL("market://details?id=com.samplestudio.MiniGolfGame3D");
        }
        //FACEBOOK
        if(GUI.Button(new Rect((SCREEN_WIDTH>>1)-BUTTON_H-(80*mul), SCREEN_HEIGHT-55*mul+(btnAnimValue*60*mul), BUTTON_H, BUTTON_H), string.Empty, facebookBtnStyle)){
            // Opens an external social page; the button drops 60*mul below its place as
            // btnAnimValue goes to 1.
            playButtonClickSound();
            Application.OpenURL("http://www.facebook.com/samplestudio");
        }
        //TWITTER
        if(GUI.Button(new Rect((SCREEN_WIDTH>>1)-(80*mul), SCREEN_HEIGHT-55*mul+(btnAnimValue*60*mul), BUTTON_H, BUTTON_H), string.Empty, twitterBtnStyle)){
            playButtonClickSound();
            Application.OpenURL("http://twitter.com/samplestudio");
        }
        // Make the back button.
        if(GUI.Button(new Rect(5*mul-(btnAnimValue*100*mul), SCREEN_HEIGHT - 55*mul, BUTTON_H, BUTTON_H), "<<", btnStyle)) {
            // Hiding the info panel when leaving keeps it in the same state as the Escape path.
            nextGameNamePos = gameNameInPos;
            infoGmgPosNext = -76*mul;
            showingInfoGmg = false;
            playButtonClickSound();
            btnAnimTarget = 1;
            screenToSwith = CUR_SCREEN.MAIN_MENU;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
    }
    
    /// <summary>
    /// Draws the dialog box, its message and two buttons inside rectVal, which OnGUI slides down
    /// from above the screen.
    /// </summary>
    public virtual void makeConfirmWindow(Rect rectVal) {
        GUI.Box(new Rect(rectVal.x, rectVal.y, rectVal.width, rectVal.height), string.Empty, roundRectBox1);
        GUI.Label(new Rect(rectVal.x, rectVal.y+18*mul, rectVal.width, 70*mul), messageConfirmTextString, centerSmallText);        
        // Make the cancel button.
        if(GUI.Button(new Rect(rectVal.x+20*mul, rectVal.y+100*mul, 185*mul, BUTTON_H), "Cancel", btnStyle)) {
            // Cancel slides out and returns to prevScreen without running the callback.
            playButtonClickSound();
            btnAnimTarget = 1;
            screenToSwith = prevScreen;
            Invoke("switchScreenAfterDelay", 0.2f);
        }
        // Make the yes button.
        if(GUI.Button(new Rect(rectVal.x+215*mul, rectVal.y+100*mul, 185*mul, BUTTON_H), "Yes", btnStyle)) {
            playButtonClickSound();
            // Yes does not transition itself; the named callback runs 0.01 s later and is
            // responsible for leaving the dialog.
            Invoke(messageConfirmFunctionToCall, 0.01f);
        }
    }

    /// <summary>
    /// Confirm callback that erases every PlayerPrefs key, then returns to the saved screen.
    /// </summary>
    public virtual void callbackResetGame() {
        // Static fields loaded earlier keep their current values, which is why the message says a
        // restart is needed.
        PlayerPrefs.DeleteAll();
        btnAnimTarget = 1;
        screenToSwith = prevScreen;
        Invoke("switchScreenAfterDelay", 0.2f);
    }

    /// <summary>
    /// Confirm callback that records the rating for this version, so askForRating stops prompting
    /// until the version string changes, then opens the store page and leaves the dialog.
    /// </summary>
    public virtual void callbackRateGame() {
        PlayerPrefs.SetInt("userRated"+version, 1);
        Application.OpenURL("market://details?id=com.samplestudio.MiniGolfGame3D");
        btnAnimTarget = 1;
        screenToSwith = prevScreen;
        Invoke("switchScreenAfterDelay", 0.2f);
    }
    
    /// <summary>
    /// Restores settings, saved championship position, character and stats from PlayerPrefs, with
    /// defaults for missing keys.
    /// </summary>
    public virtual void loadData() {
        // Enums are stored as ints; the defaults are SWING and Right.
        controlMode = (CONTROLS)PlayerPrefs.GetInt("controlMode", (int)CONTROLS.SWING);
        handMode = (HAND_MODE)PlayerPrefs.GetInt("handMode", (int)HAND_MODE.Right);
        // Sound and guide dots default to on, and music to full volume (4 of 4).
        soundEnabled = PlayerPrefs.GetInt("soundEnabled", 1)==0 ? false : true;
        musicVol = PlayerPrefs.GetInt("musicVol", 4);
        guideDotsEnabled = PlayerPrefs.GetInt("guideDotsEnabled", 1)==0 ? false : true;
        // 999 is the no-saved-game value that disables Continue on course selection.
        chamCurrentCourse = PlayerPrefs.GetInt("chamCurrentCourse", 999);
        chamCurrentHole = PlayerPrefs.GetInt("chamCurrentHole", 999);
        selectedPlayer = PlayerPrefs.GetInt("selectedPlayer", 0);
        
        totalTimePlayed = PlayerPrefs.GetInt("totalTimePlayed", 0);
        
        // Counters are keyed by their display names and default to 0.
        for(i = 0; i < statsDataArray.Length; i++)
            statsDataArray[i] = PlayerPrefs.GetInt(statsNamesArray[i], 0);

        // Best scores default to 999 so they show as "--".
        for(i = 0; i < hsDataArray.Length; i++)
            hsDataArray[i] = PlayerPrefs.GetInt("hs"+hsNamesArray[i], 999); // 999 = "--" 
    }

    /// <summary>
    /// Formats seconds as hours, minutes and seconds, leaving out zero parts; e.g. 3725 gives hours
    /// 1, minutes (62 % 60) = 2, seconds 5, so "1 h 2 m 5 s". 3600 gives "1 h " and 0 gives an
    /// empty string.
    /// </summary>
    public static string formatTime(int curTime) {
        int hours = curTime/3600;
        int mins = (curTime/60)%60;
        int secs = curTime%60;
        return (hours <= 0 ? string.Empty : ""+hours+" h ") + (mins <= 0 ? string.Empty : mins+" m ") + (secs <= 0 ? string.Empty : secs+" s");
    }

    /// <summary>
    /// Plays the shared click clip through this object's AudioSource only when sound effects are
    /// on.
    /// </summary>
    public virtual void playButtonClickSound() {
        if(soundEnabled)
            audio.PlayOneShot(buttonClickSound);
    }
}
