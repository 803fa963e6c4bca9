/*
 * Drives one hole of a mini-golf game. It covers the ball's physics, the aiming and power
 * controls, the camera, the in-game menus, and scoring and saving at the end of a hole. Start
 * caches scene objects and textures. Update turns touch, mouse and axis input into aim, tee
 * position and camera angle, and runs the power meter for the current control mode. FixedUpdate
 * changes the global gravity and adds slope and damping forces, and it stops the ball from passing
 * through walls at speed. OnGUI draws whichever screen curInGameScreen selects. Trigger callbacks
 * handle water, out of bounds, doors, the flag and the hole. Settings and progress are shared with
 * mainMenu through static fields and PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One instance sits on the ball object and needs a Rigidbody and an AudioSource on the same
/// object. All scene state for the hole lives in its fields, and the static fields carry the hole,
/// the course and the loaded sounds across scene loads.
/// </summary>
[Serializable]
public class ballScript : MonoBehaviour
{
	/// <summary>
	/// Layout multiplier read from mainMenu when the object is built. Field initializers run before
	/// the constructor body, so every rect computed there already uses this value.
	/// </summary>
	int mul = mainMenu.mul;
	/// <summary>
	/// Par for each hole, indexed by the global hole number. There are 45 entries, nine for each of
	/// five courses, so course c covers indexes 9*c to 9*c+8.
	/// </summary>
	[NonSerialized]
	public static int[] levelParArray = new[]{3
	, 2
	, 5
	, 4
	, 7
	, 8
	, 3
	, 6
	, 5
	, 3
	, 5
	, 3
	, 4
	, 4
	, 3
	, 6
	, 2
	, 4
	, 2
	, 4
	, 3
	, 3
	, 5
	, 5
	, 6
	, 5
	, 5
	, 5
	, 3
	, 4
	, 9
	, 3
	, 2
	, 3
	, 3
	, 4
	, 6
	, 8
	, 5
	, 9
	, 5
	, 7
	, 4
	, 3
	, 9};
	/// <summary>
	/// One total per course, indexed by currentCourse and shown as "Total Par" on the scorecard.
	/// </summary>
	[NonSerialized]
	public static int[] parTotalArray = new[]{43
	, 34
	, 38
	, 36
	, 56};
	/// <summary>
	/// Scorecard labels indexed by shots minus par plus 9. With par 4, three shots gives index 8
	/// and four shots gives index 9. A result more than three over par, which is past index 12, is
	/// caught before indexing.
	/// </summary>
	[NonSerialized]
	public static string[] termsArray = new[]{"Nine Under Par"
	, "Eight Under Par"
	, "Seven Under Par"
	, "Six Under Par"
	, "Five Under Par"
	, "Four Under Par"
	, "Double Eagle"
	, "Eagle"
	, "Birdie"
	, "On Par"
	, "Bogey"
	, "Double Bogey"
	, "Triple Bogey"};
	/// <summary>
	/// Set just before a scene load so OnGUI draws only the dimmed "Loading..." overlay and no
	/// button can be pressed twice.
	/// </summary>
	private bool loading = false;
	/// <summary>
	/// True while the pause menu has stopped time. Update returns early after the Escape handling,
	/// so no input or camera work runs.
	/// </summary>
	private bool gamePaused = false;
	/// <summary>
	/// Loop counter shared by every for loop in the class, so no two of those loops may nest.
	/// </summary>
	private int i = 0;
	/// <summary>
	/// Design resolution that all GUI rects are written in. The ratio of Screen size to these
	/// values converts between design units and real pixels.
	/// </summary>
	private float nativeWidth = mainMenu.SCREEN_WIDTH;
	private float nativeHeight = mainMenu.SCREEN_HEIGHT;
	/// <summary>
	/// Scale-only matrix built in Start. OnGUI and powerMeterGui2 assign it to GUI.matrix so design
	/// coordinates fill the real screen.
	/// </summary>
	private Matrix4x4 guiMatrix;
	private Camera cameraObj = null;
	private GameObject playerObj = null;
	/// <summary>
	/// Two character models under the player object. The selected one, mainMenu.selectedPlayer,
	/// plays every animation and the other is hidden in Start.
	/// </summary>
	private GameObject[] playerCharObj = null;
	private GameObject ballShadowObj = null;
	private GameObject teeingArrowObj = null;
	private GameObject meter4PowerObj = null;
	private GameObject flagObj = null;
	/// <summary>
	/// Resting height of the flag and a target 10 units above it. FixedUpdate eases the flag
	/// between the two while takeFlagUp or takeFlagDown is set.
	/// </summary>
	private float flagBottomPos;
	private float flagTopPos;
	private bool takeFlagUp;
	private bool takeFlagDown;
	private Transform thisTransform;
	private Rigidbody thisRigidbody;
	public LayerMask layerMaskCol;
	/// <summary>
	/// Anti-tunnelling setup. Awake derives minimumExtent 0.5, partialExtent 0.5*(1-0.1)=0.45 and
	/// sqrMinimumExtent 0.25, which FixedUpdate uses to detect large steps and pull the ball back
	/// from a hit.
	/// </summary>
	private float skinWidth = 0.1f;
	private float minimumExtent;
	private float partialExtent;
	private float sqrMinimumExtent;
	/// <summary>
	/// Rigidbody position at the end of the previous physics step, the start of the tunnelling
	/// raycast.
	/// </summary>
	private Vector3 previousPosition;
	private Vector3 movementThisStep;
	private float movementMagnitude;
	/// <summary>
	/// Set while the ball is teleported back after a hazard, so the tunnelling check does not snap
	/// it back toward a wall it appears to have jumped through.
	/// </summary>
	private bool disableCol = false;
	public LayerMask layerMaskGround;
	public LayerMask dotLineLayerMask;
	private RaycastHit rayHit;
	private Vector3 groundHitCross;
	/// <summary>
	/// Downhill direction of the ground under the ball, with length equal to the sine of the slope
	/// angle, plus that angle in degrees. Both are refreshed each physics step.
	/// </summary>
	private Vector3 groundSlopeDir;
	private float groundSlopeAngle;
	private Vector3 slideVal;
	/// <summary>
	/// Base factor that turns pixel or axis deltas into tee movement and aim rotation.
	/// </summary>
	private float xSpeed = 0.125f;
	private float playerXrotation = 0;
	private Quaternion playerRotation;
	private float camDistance = 70;
	private Quaternion camRotation;
	/// <summary>
	/// Set when a swipe ends fast enough. Update then keeps applying the decaying iPhoneTouchX each
	/// frame to give inertia to aim or tee position.
	/// </summary>
	private bool leftEasing = false;
	private bool rightEasing = false;
	private float curX;
	private float curY;
	private float prevX;
	private float prevY;
	private float startX;
	/// <summary>
	/// Horizontal touch movement, in pixels, from the last Moved phase. It is reused and decayed
	/// while easing.
	/// </summary>
	private float iPhoneTouchX;
	/// <summary>
	/// Decided on touch Began. It is false when the touch started on a power meter, so adjusting
	/// power does not also turn the player.
	/// </summary>
	private bool canRotate = true;
	/// <summary>
	/// Limits for cameraYtarget in degrees of pitch. Swipes, the Vertical axis and clamps keep the
	/// target inside 35 to 80.
	/// </summary>
	private float CAMERA_Y_MIN = 35;
	private float CAMERA_Y_MAX = 80;
	private float cameraY = 70;
	private float cameraX = 0;
	private float cameraYtarget = 35;
	private float yVelocity = 0;
	private float xVelocity = 0;
	/// <summary>
	/// True only while the ball rests on flat ground after respawn and before the hole. The power
	/// meters, the player position and the guide dots depend on it.
	/// </summary>
	private bool ballIsStanding = false;
	/// <summary>
	/// Cleared during the water-hazard delay so the ball cannot count as standing before it is
	/// moved back.
	/// </summary>
	private bool ballRespwaned = true;
	private int shotCount = 0;
	/// <summary>
	/// Ball position when the first shot of the hole was struck. It is only set while tee
	/// positioning is still allowed.
	/// </summary>
	private Vector3 spawnPoint;
	/// <summary>
	/// Position the last shot was struck from, where water and out-of-bounds hazards return the
	/// ball.
	/// </summary>
	private Vector3 lastShotPos;
	/// <summary>
	/// Global hole index across all courses. The scene loaded for a hole is named currentHole+1.
	/// </summary>
	[NonSerialized]
	public static int currentHole = 0;
	/// <summary>
	/// Course index used for par offsets, the background color and score tables.
	/// </summary>
	[NonSerialized]
	public static int currentCourse = 0;
	/// <summary>
	/// Latched by holeTriggerEvent so the hole is scored once and the ball stops counting as
	/// standing.
	/// </summary>
	private bool enteredHoleTrigger = false;
	/// <summary>
	/// Set when a strike has been requested but is waiting for the swing animation. While set, the
	/// pause and tee buttons are disabled and the camera stops following the aim.
	/// </summary>
	private bool scheduleStrike = false;
	private float timePlayed;
	private int curLevelStar;
	/// <summary>
	/// teePositionOn means the horizontal input slides the ball sideways instead of turning the
	/// player. teeCanPosition allows returning to that mode, and it is cleared by the first shot
	/// and restored when a hazard sends the ball back to the spawn point.
	/// </summary>
	private bool teePositionOn = true;
	private bool teeCanPosition = true;
	/// <summary>
	/// Tee sliding clamps the ball's world x to the range -6 to 6.
	/// </summary>
	private float teeOffsetLimit = 6;
	private GameObject[] guideDots;
	private GameObject dotPrefab;
	private Vector3 rayReflectDir;
	/// <summary>
	/// Distance of each of the five guide dots along the aim line. They start at 0, 4, 8, 12 and 16
	/// and advance at dotSpeed until they wrap past giudeLineDistance.
	/// </summary>
	private float[] dotPosArray;
	private float dotSpeed = 5;
	/// <summary>
	/// Length of the guide line in world units. It is also the range within which a wall hit bends
	/// the dots.
	/// </summary>
	private int giudeLineDistance = 20;
	/// <summary>
	/// Set per scene in the inspector. With one door the scene objects are found by fixed names,
	/// otherwise by the numbered names 1 to levelDoorCount.
	/// </summary>
	public bool levelHasDoor = false;
	public int levelDoorCount = 1;
	private GameObject[] doorToOpen;
	private GameObject[] doorSwitchLightObj;
	/// <summary>
	/// Shot power from 0 to 1, shared by all four meters. strikeTheBall multiplies it by 140 for
	/// launch speed.
	/// </summary>
	private float strikePowerVal;
	private bool settingPowerNow = false;
	private float sliderThumbY;
	/// <summary>
	/// Slide offset for the scorecard and end screens. 1 is fully off-screen and 0 is in place.
	/// OnGUI eases the value toward btnAnimTarget whenever the HUD is not shown.
	/// </summary>
	private float btnAnimValue = 1;
	private float btnAnimVel = 0;
	private float btnAnimTarget = 0;
	private Rect powerMeter1Rect;
	private Rect meter1strikeBtnRect;
	private Rect meter2strikeBtnRect;
	private Rect meter2bgRect;
	private Rect meter2powerRect;
	/// <summary>
	/// Real-pixel pivot the UP_DOWN meter needle rotates around. It is computed in pixels because
	/// RotateAroundPivot works in screen space.
	/// </summary>
	private Vector2 powerMeter2RotPivot;
	private float powerMeter2rotation;
	private bool powerMeter2start = false;
	private bool powerMeter2decrease = false;
	private Rect powerMeter3Rect;
	private Rect powerMeter3StartRect;
	private int powerMeter3PowerX;
	/// <summary>
	/// Slider position for the SWING meter, 0 at the top and 1 at the bottom of the track.
	/// </summary>
	private float powerMeter3SliderVal;
	private Vector2 meter4BallScreenPos;
	private bool meter4Start = false;
	private float radAngle;
	private float meter4StartAngle;
	/// <summary>
	/// Drag distance in design pixels at which the DRAG meter reaches full power.
	/// </summary>
	private float meter4MaxVectorDistance;
	private float meter4PowerVal = 0;
	private float meter4AngleTarget = 0;
	private float meter4AngleVel = 0;
	private float meter4ScaleVel = 0;
	private float Xd = 0;
	private float Yd = 0;
	private Rect pauseBtnRect;
	private Rect teePosBtnRect;
	private CUR_INGAME_SCREEN curInGameScreen = CUR_INGAME_SCREEN.HUD;
	/// <summary>
	/// Camera background colors, one per course, indexed by currentCourse.
	/// </summary>
	private Color[] camColorArray = new Color[]{new Color(135.0f / 255.0f, 198.0f / 255.0f, 0.0f / 255.0f, 5.0f / 255.0f), new Color(185.0f / 255.0f, 237.0f / 255.0f, 255.0f / 255.0f, 5.0f / 255.0f), new Color(0.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f, 5.0f / 255.0f), new Color(145.0f / 255.0f, 111.0f / 255.0f, 74.0f / 255.0f, 5.0f / 255.0f), new Color(0.0f / 255.0f, 0.0f / 255.0f, 0.0f / 255.0f, 5.0f / 255.0f)};
	private Texture2D powerMeter1bg;
	private Texture2D powerMeter1thumb;
	private Texture2D powerMeter2bg;
	private Texture2D powerMeter2power;
	private Texture2D powerMeter3bg;
	private GUIStyle powerMeter3power;
	private Texture2D helpHandTex;
	private GUIStyle strikeBtnStyle;
	private GUIStyle pauseBtnStyle;
	private GUIStyle teePosBtnStyle;
	/// <summary>
	/// Shots for each of the nine holes of the current championship course. Zero means not played
	/// yet, and the array is persisted so a course can be resumed.
	/// </summary>
	[NonSerialized]
	public static int[] shotsArray;
	/// <summary>
	/// Championship totals summed in holeTriggerEvent over every played hole of the course. The
	/// score is shots minus par, so negative is under par.
	/// </summary>
	private int scTotalShots;
	private int scTotalScore;
	private GameObject musicObj;
	/// <summary>
	/// Clips loaded once and kept in statics so later hole scenes skip Resources.Load.
	/// </summary>
	[NonSerialized]
	public static AudioClip strikeSound;
	[NonSerialized]
	public static AudioClip waterSplashSound;
	[NonSerialized]
	public static AudioClip ballInHoleSound;
	[NonSerialized]
	public static AudioClip ballColSound;
	[NonSerialized]
	public static AudioClip outOfBoundsSound;
	private AudioClip doorTriggerSound;
	/// <summary>
	/// Screen that switchScreenAfterDelay will show once the current panel has slid out.
	/// </summary>
	private CUR_INGAME_SCREEN screenToSwith;
	private bool showAlert;
	private string alertText;
	private float alertsPosInY;
	/// <summary>
	/// Vertical positions of the alert banner. alertsPosY eases toward alertsPosTargetY, and hudGui
	/// drops the banner once it is back near alertsPosOutY.
	/// </summary>
	private float alertsPosOutY;
	private float alertsPosY;
	private float alertsPosTargetY;
	private float alertVelocity;
	private bool showHelpHand;
	/// <summary>
	/// Position of the SWING tutorial hand, bouncing between -1 and 1. It is drawn only while
	/// positive.
	/// </summary>
	private float helpHandY = 0;
	private bool helpHandDown;
	private bool helpHandUp;
	private int PAUSE_MENU_BTN_START_Y;
	private bool showMessageWindow;
	private string messageConfirmTextString;
	/// <summary>
	/// Name of a method on this component that Invoke calls when the confirm window's Yes button is
	/// pressed.
	/// </summary>
	private string messageConfirmFunctionToCall;
	/// <summary>
	/// Builds the right-handed layout rects in design units scaled by mul. switchControls later
	/// moves them for left-handed play.
	/// </summary>
	public ballScript()
	{
		powerMeter1Rect = new Rect(mainMenu.SCREEN_WIDTH - (60 * mul), 70 * mul, 60 * mul, 190 * mul);
		meter1strikeBtnRect = new Rect(mainMenu.SCREEN_WIDTH - (60 * mul), 260 * mul, 60 * mul, 60 * mul);
		meter2strikeBtnRect = new Rect(mainMenu.SCREEN_WIDTH - (69 * mul), 264 * mul, 60 * mul, 60 * mul);
		meter2powerRect = new Rect(mainMenu.SCREEN_WIDTH - (97 * mul), mainMenu.SCREEN_HEIGHT - (81 * mul), 89 * mul, 81 * mul);
		// Pivot in real pixels. For example, with mul 1 the design point is 36 units left of the
		// right edge and 20 above the bottom, multiplied by the screen-to-design ratio.
		powerMeter2RotPivot = new Vector2((mainMenu.SCREEN_WIDTH - (36 * mul)) * (Screen.width / nativeWidth), (mainMenu.SCREEN_HEIGHT - (20 * mul)) * (Screen.height / nativeHeight));
		powerMeter3Rect = new Rect(mainMenu.SCREEN_WIDTH - (75 * mul), 65 * mul, 64 * mul, 233 * mul);
		powerMeter3StartRect = new Rect(mainMenu.SCREEN_WIDTH - (75 * mul), 45 * mul, 65 * mul, 65 * mul);
		powerMeter3PowerX = mainMenu.SCREEN_WIDTH - (69 * mul);
		meter4MaxVectorDistance = 90 * mul;
		pauseBtnRect = new Rect(0, mainMenu.SCREEN_HEIGHT - (60 * mul), 60 * mul, 60 * mul);
		teePosBtnRect = new Rect(0, mainMenu.SCREEN_HEIGHT - (120 * mul), 60 * mul, 60 * mul);
		alertsPosInY = 25 * mul;
		alertsPosOutY = -90 * mul;
		alertsPosY = alertsPosOutY;
		alertsPosTargetY = alertsPosOutY;
		helpHandDown = true;
		PAUSE_MENU_BTN_START_Y = 50 * mul;
		messageConfirmTextString = string.Empty;
		messageConfirmFunctionToCall = string.Empty;
	}
	/// <summary>
	/// Caches the transform and Rigidbody and seeds previousPosition, so the first FixedUpdate does
	/// not measure a jump from the origin.
	/// </summary>
	public virtual void Awake()
	{
		thisTransform = transform;
		thisRigidbody = GetComponent<Rigidbody>();
		previousPosition = thisRigidbody.position;
		minimumExtent = 0.5f;
		partialExtent = minimumExtent * (1.0f - skinWidth);
		sqrMinimumExtent = minimumExtent * minimumExtent;
	}
	/// <summary>
	/// Looks up scene objects, loads textures and sounds, creates the guide dots, and sets up
	/// championship persistence and the hand layout. It must run before any Update or OnGUI work
	/// that uses these references.
	/// </summary>
	public virtual void Start()
	{
		// Resets time scale in case the scene was loaded from a paused state.
		Time.timeScale = 1;
		useGUILayout = false;
		var guiScreenScale = new Vector3(Screen.width / nativeWidth, Screen.height / nativeHeight, 1);
		guiMatrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, guiScreenScale);
		cameraObj = Camera.main;
		playerObj = GameObject.Find("player");
		playerCharObj = new[]{GameObject.Find("player/girl"), GameObject.Find("player/boy")};
		ballShadowObj = GameObject.Find("ballShadow");
		teeingArrowObj = GameObject.Find("ting-arrow");
		meter4PowerObj = GameObject.Find("meter4power");
		teeingArrowObj.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		cameraObj.backgroundColor = camColorArray[currentCourse];
		// Picks the index of the character not selected, 0 when selectedPlayer is nonzero and 1
		// otherwise, and hides it if it exists.
		if (playerCharObj[mainMenu.selectedPlayer != 0 ? 0 : 1])
		{
			playerCharObj[mainMenu.selectedPlayer != 0 ? 0 : 1].SetActive(false);
		}
		playerCharObj[mainMenu.selectedPlayer].animation.Play("idleAnim");
		flagObj = GameObject.Find("endHoleGroup/flag");
		if (flagObj)
		{
			flagBottomPos = flagObj.transform.position.y;
			flagTopPos = flagObj.transform.position.y + 10;
		}
		dotPrefab = (GameObject)(Resources.Load("prefabs/dotPrefab", typeof(GameObject)));
		guideDots = new GameObject[5];
		dotPosArray = new float[5];
		// Creates five guide dots parked at height 200, the spot this class uses to take dots and
		// markers out of play. Their starting distances are spaced 4 apart.
		for (i = 0; i < 5; i++)
		{
			guideDots[i] = (GameObject)(Instantiate(dotPrefab, new Vector3(0, 200, 0), Quaternion.identity));
			dotPosArray[i] = i * 4;
		}
		// The prefab reference is only needed to spawn the dots.
		dotPrefab = null;
		if (levelHasDoor)
		{
			doorToOpen = new GameObject[levelDoorCount];
			doorSwitchLightObj = new GameObject[levelDoorCount];
			// A single door uses unnumbered object names. Several doors use names with a 1-based
			// suffix, which the door trigger handler also parses.
			if (levelDoorCount == 1)
			{
				doorToOpen[0] = GameObject.Find("door");
				doorSwitchLightObj[0] = GameObject.Find("light");
			}
			else
			{
				for (i = 0; i < levelDoorCount; i++)
				{
					doorToOpen[i] = GameObject.Find("door" + (i + 1));
				}
				for (i = 0; i < levelDoorCount; i++)
				{
					doorSwitchLightObj[i] = GameObject.Find("light" + (i + 1));
				}
			}
			doorTriggerSound = (AudioClip)(Resources.Load("sounds/doorTrigger"));
		}
		// The DRAG arrow starts parked at height 200 until tee positioning ends.
		meter4PowerObj.transform.position = new Vector3(meter4PowerObj.transform.position.x, 200, meter4PowerObj.transform.position.z);
		setInitialStrikePower();
		powerMeter1bg = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "powerMeter/meter1bg"));
		powerMeter1thumb = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "powerMeter/meter1thumb"));
		powerMeter2bg = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "powerMeter/meter2bg"));
		powerMeter2power = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "powerMeter/meter2power"));
		powerMeter3bg = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "powerMeter/meter3bg"));
		powerMeter3power = new GUIStyle();
		powerMeter3power.normal.background = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "powerMeter/meter3power"));
		// The tutorial hand shows until the first successful strike writes 0 to this preference.
		showHelpHand = (PlayerPrefs.GetInt("showHelpHand", 1) != 0 ? true : false);
		if (showHelpHand)
		{
			helpHandTex = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "helpHand"));
		}
		strikeBtnStyle = new GUIStyle();
		strikeBtnStyle.normal.background = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "strikeBtn"));
		pauseBtnStyle = new GUIStyle();
		pauseBtnStyle.normal.background = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "pauseBtn"));
		teePosBtnStyle = new GUIStyle();
		teePosBtnStyle.normal.background = (Texture2D)(Resources.Load(mainMenu.resourcePrefix + "teePosBtn"));
		if (mainMenu.gameMode == GAME_MODES.CHAMPIONSHIP)
		{
			// A continued championship reads the saved shot array back. A fresh one marks the run
			// as continued, stores an empty array, and stores the starting course and hole.
			if (mainMenu.chamGameContinued)
			{
				shotsArray = PlayerPrefsX.GetIntArray("chamShotsArray", 0, 9);
			}
			else
			{
				mainMenu.chamGameContinued = true;
				shotsArray = new int[9];
				PlayerPrefsX.SetIntArray("chamShotsArray", shotsArray);
				PlayerPrefs.SetInt("chamCurrentCourse", currentCourse);
				PlayerPrefs.SetInt("chamCurrentHole", currentHole);
			}
		}
		// powerMeter2bg must already be loaded here, because both switchControls and the
		// right-handed branch read its size.
		if (mainMenu.handMode == HAND_MODE.Left)
		{
			this.switchControls();
		}
		else
		{
			meter2bgRect = new Rect(mainMenu.SCREEN_WIDTH - powerMeter2bg.width, mainMenu.SCREEN_HEIGHT - powerMeter2bg.height, powerMeter2bg.width, powerMeter2bg.height);
		}
		// Sounds are loaded only when the static is still empty, so they persist across holes.
		if (strikeSound == null)
		{
			strikeSound = (AudioClip)(Resources.Load("sounds/strike"));
		}
		if (waterSplashSound == null)
		{
			waterSplashSound = (AudioClip)(Resources.Load("sounds/waterSplash"));
		}
		if (ballInHoleSound == null)
		{
			ballInHoleSound = (AudioClip)(Resources.Load("sounds/ballInHole"));
		}
		if (ballColSound == null)
		{
			ballColSound = (AudioClip)(Resources.Load("sounds/ballCol1"));
		}
		if (outOfBoundsSound == null)
		{
			outOfBoundsSound = (AudioClip)(Resources.Load("sounds/outOfBounds"));
		}
		musicObj = GameObject.Find("music");
		musicObj.audio.volume = mainMenu.musicVol / 4f;
		// Random.Range with integer bounds excludes the upper one, so this picks one of the first
		// three music names.
		musicObj.audio.clip = (AudioClip)(Resources.Load("sounds/music/" + mainMenu.musicNames[UnityEngine.Random.Range(0, 3)]));
		musicObj.audio.Play();
	}
	/// <summary>
	/// Per-frame input and presentation. It handles Escape, runs the active power meter, detects a
	/// resting ball, turns touch and axis input into aim or tee movement, drives the DRAG arrow,
	/// and places the player, camera, shadow and guide dots.
	/// </summary>
	public virtual void Update()
	{
		// Escape from the HUD pauses unless a strike is pending. From the settings screen it
		// returns to the pause menu.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			switch(curInGameScreen)
			{
				case CUR_INGAME_SCREEN.HUD:
				{
					if (!scheduleStrike)
					{
						playButtonClickSound();
						pauseGame();
					}
					break;
				}
				case CUR_INGAME_SCREEN.SETTINGS:
				{
					curInGameScreen = CUR_INGAME_SCREEN.PAUSE_MENU;
					playButtonClickSound();
					break;
				}
			}
		}
		if (gamePaused)
		{
			return;
		}
		// Meters run only on the HUD while the ball rests and tee positioning is off.
		if (curInGameScreen == CUR_INGAME_SCREEN.HUD && !teePositionOn && ballIsStanding)
		{
			switch(mainMenu.controlMode)
			{
				case CONTROLS.SET_POWER:
				{
					powerMeterUpdate1();
					break;
				}
				case CONTROLS.UP_DOWN:
				{
					powerMeterUpdate2();
					break;
				}
				case CONTROLS.SWING:
				{
					powerMeterUpdate3();
					break;
				}
				case CONTROLS.DRAG:
				{
					powerMeterUpdate4();
					break;
				}
			}
		}
		// Gravity of exactly -19.81 is only set by FixedUpdate when the ball touches flat ground,
		// so this test also means the ball is in contact on the level.
		if (((thisRigidbody.velocity.magnitude < 1.0f) && (groundSlopeAngle < 5)) && (Physics.gravity.y == -19.81f) && ballRespwaned && !enteredHoleTrigger)
		{
			if (!ballIsStanding)
			{
				ballIsStanding = true;
				thisRigidbody.velocity = Vector3.zero;
			}
		}
		else
		{
			if (ballIsStanding)
			{
				ballIsStanding = false;
				if (mainMenu.controlMode == CONTROLS.DRAG)
				{
					// When the ball starts moving in DRAG mode, the arrow is parked so it does not
					// follow the rolling ball.
					meter4PowerObj.transform.position = new Vector3(meter4PowerObj.transform.position.x, 200, meter4PowerObj.transform.position.z);
				}
			}
		}
		if (Input.touchCount > 0)
		{
			var touchPhase = Input.GetTouch(0).phase;
			if (touchPhase == TouchPhase.Began)
			{
				prevX = Input.GetTouch(0).position.x;
				prevY = Input.GetTouch(0).position.y;
				startX = prevX;
				leftEasing = false;
				rightEasing = false;
				// With the ball ready to hit, a touch on the power meter column blocks rotation.
				// In right-hand mode that is anything right of the meter's x, and in left-hand
				// mode anything left of its right edge.
				if (ballIsStanding && !teePositionOn)
				{
					switch(mainMenu.controlMode)
					{
						case CONTROLS.SET_POWER:
						{
							if (mainMenu.handMode == HAND_MODE.Right)
							{
								if ((prevX < ((powerMeter1Rect.x) * (Screen.width / nativeWidth))))
								{
									canRotate = true;
								}
								else
								{
									canRotate = false;
								}
							}
							else
							{
								if ((prevX > ((powerMeter1Rect.width) * (Screen.width / nativeWidth))))
								{
									canRotate = true;
								}
								else
								{
									canRotate = false;
								}
							}
							break;
						}
						case CONTROLS.UP_DOWN:
						{
							canRotate = true;
							break;
						}
						case CONTROLS.SWING:
						{
							if (mainMenu.handMode == HAND_MODE.Right)
							{
								if ((prevX < ((powerMeter3Rect.x) * (Screen.width / nativeWidth))))
								{
									canRotate = true;
								}
								else
								{
									canRotate = false;
								}
							}
							else
							{
								if ((prevX > ((powerMeter3Rect.x + powerMeter3Rect.width) * (Screen.width / nativeWidth))))
								{
									canRotate = true;
								}
								else
								{
									canRotate = false;
								}
							}
							break;
						}
						case CONTROLS.DRAG:
						{
							if (scheduleStrike)
							{
								canRotate = false;
							}
							else
							{
								canRotate = true;
							}
							break;
						}
					}
				}
				else
				{
					canRotate = true;
				}
			}
			if (canRotate)
			{
				if (touchPhase == TouchPhase.Moved)
				{
					curX = Input.GetTouch(0).position.x;
					curY = Input.GetTouch(0).position.y;
					leftEasing = false;
					rightEasing = false;
					// iPhoneTouchX is updated only when x actually changed, so a still finger
					// keeps the previous delta.
					if ((curX > prevX))
					{
						iPhoneTouchX = (curX - prevX);
						prevX = curX;
					}
					else
					{
						if ((curX < prevX))
						{
							iPhoneTouchX = (curX - prevX);
							prevX = curX;
						}
					}
					if (teePositionOn)
					{
						// Tee sliding uses a third of the aim rate. For example, a 24 pixel drag
						// with mul 1 moves the ball 24*0.125/3 = 1 unit.
						thisTransform.position = new Vector3(thisTransform.position.x + (iPhoneTouchX * xSpeed / mul / 3), thisTransform.position.y, thisTransform.position.z);
						if ((thisTransform.position.x > teeOffsetLimit))
						{
							thisTransform.position = new Vector3(teeOffsetLimit, thisTransform.position.y, thisTransform.position.z);
						}
						else
						{
							if ((thisTransform.position.x < (-teeOffsetLimit)))
							{
								thisTransform.position = new Vector3(-teeOffsetLimit, thisTransform.position.y, thisTransform.position.z);
							}
						}
						teeingArrowObj.transform.position = thisTransform.position;
					}
					else
					{
						playerXrotation += (iPhoneTouchX * xSpeed / mul);
						// Vertical swipes change camera pitch only while the finger has stayed
						// within 40 pixels horizontally of where it started, and not during a DRAG
						// aim. Each 80 pixel swipe moves the target by 10 degrees.
						if (!meter4Start && !((startX - curX) <= -40) && !((startX - curX) >= 40))
						{
							if ((curY - prevY > 80))
							{
								cameraYtarget -= 10;
								prevY = curY;
							}
							else
							{
								if ((curY - prevY < -80))
								{
									cameraYtarget += 10;
									prevY = curY;
								}
							}
							if ((cameraYtarget < CAMERA_Y_MIN))
							{
								cameraYtarget = CAMERA_Y_MIN;
							}
							else
							{
								if ((cameraYtarget > CAMERA_Y_MAX))
								{
									cameraYtarget = CAMERA_Y_MAX;
								}
							}
						}
					}
				}
				if (touchPhase == TouchPhase.Ended)
				{
					// A last delta above 5*mul pixels starts inertia in that direction, and a
					// smaller flick just stops.
					if ((iPhoneTouchX > (5 * mul)))
					{
						rightEasing = true;
						leftEasing = false;
					}
					else
					{
						if ((iPhoneTouchX < (-5 * mul)))
						{
							leftEasing = true;
							rightEasing = false;
						}
					}
				}
			}
		}
		if (rightEasing)
		{
			// Decays 9.5% per frame. The sign clamp keeps the inertia from reversing direction.
			iPhoneTouchX *= 0.905f;
			if ((iPhoneTouchX < 0))
			{
				iPhoneTouchX = 0;
			}
		}
		else
		{
			if (leftEasing)
			{
				iPhoneTouchX *= 0.905f;
				if ((iPhoneTouchX > 0))
				{
					iPhoneTouchX = 0;
				}
			}
		}
		if (rightEasing || leftEasing)
		{
			if (teePositionOn)
			{
				thisTransform.position = new Vector3(thisTransform.position.x + (iPhoneTouchX * xSpeed / mul / 3), thisTransform.position.y, thisTransform.position.z);
				if ((thisTransform.position.x > teeOffsetLimit))
				{
					thisTransform.position = new Vector3(teeOffsetLimit, thisTransform.position.y, thisTransform.position.z);
				}
				else
				{
					if ((thisTransform.position.x < (-teeOffsetLimit)))
					{
						thisTransform.position = new Vector3(-teeOffsetLimit, thisTransform.position.y, thisTransform.position.z);
					}
				}
				teeingArrowObj.transform.position = thisTransform.position;
			}
			else
			{
				playerXrotation += (iPhoneTouchX * xSpeed / mul);
			}
		}
		// Keyboard and gamepad axes work off the phone platform. Horizontal slides the tee or
		// turns the player, and Vertical tilts the camera within its limits.
		if ((Application.platform != RuntimePlatform.IPhonePlayer))
		{
			if ((Input.GetAxis("Horizontal") != 0))
			{
				if (teePositionOn)
				{
					thisTransform.position = new Vector3(thisTransform.position.x + (Input.GetAxis("Horizontal") * xSpeed), thisTransform.position.y, thisTransform.position.z);
					if ((thisTransform.position.x > teeOffsetLimit))
					{
						thisTransform.position = new Vector3(teeOffsetLimit, thisTransform.position.y, thisTransform.position.z);
					}
					else
					{
						if ((thisTransform.position.x < (-teeOffsetLimit)))
						{
							thisTransform.position = new Vector3(-teeOffsetLimit, thisTransform.position.y, thisTransform.position.z);
						}
					}
					teeingArrowObj.transform.position = thisTransform.position;
				}
				else
				{
					playerXrotation += (Input.GetAxis("Horizontal") * xSpeed * 4);
				}
			}
			if ((Input.GetAxis("Vertical") != 0))
			{
				cameraYtarget += (Input.GetAxis("Vertical") * xSpeed * 4);
				if ((cameraYtarget < CAMERA_Y_MIN))
				{
					cameraYtarget = CAMERA_Y_MIN;
				}
				else
				{
					if ((cameraYtarget > CAMERA_Y_MAX))
					{
						cameraYtarget = CAMERA_Y_MAX;
					}
				}
			}
		}
		if (mainMenu.controlMode == CONTROLS.DRAG)
		{
			// While dragging, the aim angle comes from the vector between the ball's screen point
			// and the pointer. Pulling straight down gives atan2 of -90 degrees, plus 90 gives 0,
			// so the aim stays at the start angle.
			if (meter4Start)
			{
				Xd = meter4BallScreenPos.x - Input.mousePosition.x;
				Yd = Input.mousePosition.y - meter4BallScreenPos.y;
				radAngle = Mathf.Atan2(Yd, Xd);
				meter4AngleTarget = meter4StartAngle + (radAngle * 360 / (Mathf.PI * 2)) + 90;
				playerXrotation = Mathf.SmoothDampAngle(playerXrotation, meter4AngleTarget, ref meter4AngleVel, 0.2f);
				// Distance is clamped to between 10*mul and 90*mul and mapped to 0 to 1. With mul
				// 1, a 50 pixel drag gives (50-10)/80 = 0.5.
				strikePowerVal = (Mathf.Clamp(Vector2.Distance(meter4BallScreenPos, Input.mousePosition), (10f * mul), meter4MaxVectorDistance) - (10f * mul)) / (meter4MaxVectorDistance - (10 * mul));
				meter4PowerVal = Mathf.SmoothDamp(meter4PowerVal, strikePowerVal, ref meter4ScaleVel, 0.2f);
				meter4PowerObj.transform.localScale = new Vector3(1f + (meter4PowerVal * 2.6f), 1f + (meter4PowerVal * 2.6f), 1f);
			}
			else
			{
				// Idle pulse between scale 0.95 and 1.10 while no drag is active.
				meter4PowerObj.transform.localScale = new Vector3(.95f + Mathf.PingPong(Time.time / 4, 0.15f), .95f + Mathf.PingPong(Time.time / 4, 0.15f), 1f);
			}
			meter4PowerObj.transform.rotation = Quaternion.Euler(meter4PowerObj.transform.rotation.eulerAngles.x, playerXrotation, meter4PowerObj.transform.rotation.eulerAngles.z);
			// Green fades with power, so the arrow goes from yellow at 0 to red at full power.
			meter4PowerObj.renderer.materials[0].color = new Color(1, Mathf.Abs(1 - meter4PowerVal), 0);
		}
		if (ballIsStanding)
		{
			if (!teePositionOn && mainMenu.controlMode == CONTROLS.DRAG)
			{
				meter4PowerObj.transform.position = thisTransform.position;
			}
			playerObj.transform.position = thisTransform.position;
		}
		playerRotation = Quaternion.Euler(0, playerXrotation, 0);
		if (ballIsStanding)
		{
			playerObj.transform.rotation = playerRotation;
		}
		// The camera freezes during a DRAG aim. Otherwise pitch eases toward its target and
		// distance grows with pitch, so pitch 35 puts the camera 50 units away.
		if (!meter4Start)
		{
			cameraY = Mathf.SmoothDampAngle(cameraY, cameraYtarget, ref yVelocity, 0.3f);
			// In DRAG mode a moving ball gets a smoothed yaw follow. In other cases yaw snaps to
			// the aim, except while a strike is pending, when yaw holds still.
			if ((mainMenu.controlMode == CONTROLS.DRAG && !(ballIsStanding)))
			{
				cameraX = Mathf.SmoothDampAngle(cameraX, playerXrotation, ref xVelocity, 0.3f);
				camRotation = Quaternion.Euler(cameraY, cameraX, 0);
			}
			else
			{
				if (!(scheduleStrike))
				{
					cameraX = playerXrotation;
					camRotation = Quaternion.Euler(cameraY, cameraX, 0);
				}
			}
			camDistance = 15 + cameraY;
			cameraObj.transform.rotation = camRotation;
			if (mainMenu.controlMode == CONTROLS.DRAG)
			{
				cameraObj.transform.position = (camRotation * new Vector3(0, 8, -camDistance)) + thisTransform.position;
			}
			else
			{
				cameraObj.transform.position = (camRotation * new Vector3(0, 15, -camDistance)) + thisTransform.position;
			}
		}
		// Drops the shadow straight down onto the ground layer and aligns it with the surface
		// normal.
		if ((Physics.Raycast(thisRigidbody.position, -thisTransform.up, out rayHit, 100, layerMaskGround)))
		{
			ballShadowObj.transform.position = rayHit.point;
			ballShadowObj.transform.up = rayHit.normal;
		}
		if (mainMenu.guideDotsEnabled && ballIsStanding && !teePositionOn && (mainMenu.controlMode != CONTROLS.DRAG))
		{
			// A sphere cast with the ball's 0.48 radius finds the first obstacle along the aim.
			// Dots past that distance are drawn along the reflected direction, pushed off the wall
			// by the radius.
			if ((Physics.SphereCast(thisRigidbody.position, 0.48f, playerObj.transform.forward, out rayHit, 100, dotLineLayerMask)))
			{
				if ((rayHit.distance < giudeLineDistance))
				{
					rayReflectDir = Vector3.Reflect(rayHit.point - thisTransform.position, rayHit.normal).normalized;
					for (i = 0; i < 5; i++)
					{
						if ((dotPosArray[i] > rayHit.distance))
						{
							guideDots[i].transform.position = (rayHit.point + (rayHit.normal * 0.48f)) + (rayReflectDir * (dotPosArray[i] - rayHit.distance));
						}
						else
						{
							guideDots[i].transform.position = (playerObj.transform.rotation * new Vector3(0, 0, dotPosArray[i])) + thisTransform.position;
						}
						dotPosArray[i] += (dotSpeed * Time.deltaTime);
						if ((dotPosArray[i] > giudeLineDistance))
						{
							dotPosArray[i] = 0;
						}
					}
				}
				else
				{
					renderNormalGuide();
				}
			}
			else
			{
				renderNormalGuide();
			}
		}
	}
	/// <summary>
	/// Places the five dots straight ahead along the player's facing and advances them, wrapping
	/// each back to 0 after giudeLineDistance.
	/// </summary>
	public virtual void renderNormalGuide()
	{
		for (i = 0; i < 5; i++)
		{
			guideDots[i].transform.position = (playerObj.transform.rotation * new Vector3(0, 0, dotPosArray[i])) + thisTransform.position;
			dotPosArray[i] += (dotSpeed * Time.deltaTime);
			if ((dotPosArray[i] > giudeLineDistance))
			{
				dotPosArray[i] = 0;
			}
		}
	}
	/// <summary>
	/// Physics step. It sets global gravity by ground state, adds slide force on slopes, damps
	/// rolling on flat ground, guards against tunnelling, and animates the flag. It is skipped on
	/// the pause menu.
	/// </summary>
	public virtual void FixedUpdate()
	{
		if (curInGameScreen == CUR_INGAME_SCREEN.PAUSE_MENU)
		{
			return;
		}
		if ((Physics.Raycast(thisRigidbody.position, -thisTransform.up, out rayHit, 100, layerMaskGround)))
		{
			// Crossing the normal with down gives a level vector across the slope. Crossing that
			// with the normal gives the downhill direction, whose length is the sine of the slope
			// angle.
			groundHitCross = Vector3.Cross(rayHit.normal, Vector3.down);
			groundSlopeDir = Vector3.Cross(groundHitCross, rayHit.normal);
			groundSlopeAngle = Vector3.Angle(rayHit.normal, Vector3.up);
			// More than 0.53 below the ball counts as airborne and gets the strongest gravity.
			// Because Physics.gravity is global, it affects every rigidbody in the scene.
			if ((rayHit.distance > 0.53f))
			{
				if ((Physics.gravity.y != -100.81f))
				{
					Physics.gravity = new Vector3(0, -100.81f, 0);
				}
			}
			else
			{
				if ((groundSlopeAngle > 5))
				{
					// Adds slope force scaled by the sine twice. On a 30 degree slope with a 0.02
					// step, (0.5 length) * 0.02 * 6000 * (2 * 0.5) = 60.
					slideVal = (groundSlopeDir * Time.deltaTime) * 6000 * (Mathf.Sin(groundSlopeAngle * Mathf.Deg2Rad) * 2);
					thisRigidbody.AddForce(slideVal);
					if ((Physics.gravity.y != -90.81f))
					{
						Physics.gravity = new Vector3(0, -90.81f, 0);
					}
				}
				else
				{
					// Flat ground damping is gentler at speed. A speed of 10 becomes 9.84 in one
					// step, while speeds at or below 6 lose 5% per step.
					if ((thisRigidbody.velocity.magnitude > 6))
					{
						thisRigidbody.velocity = thisRigidbody.velocity * 0.984f;
					}
					else
					{
						thisRigidbody.velocity = thisRigidbody.velocity * 0.95f;
					}
					if ((Physics.gravity.y != -19.81f))
					{
						Physics.gravity = new Vector3(0, -19.81f, 0);
					}
				}
			}
		}
		// Only steps longer than minimumExtent (0.5) are checked. A wall hit on the swept segment
		// moves the ball back to 0.45 short of the hit point along the motion.
		if (((previousPosition - thisRigidbody.position).sqrMagnitude > sqrMinimumExtent))
		{
			movementThisStep = (thisRigidbody.position - previousPosition);
			movementMagnitude = movementThisStep.magnitude;
			if ((Physics.Raycast(previousPosition, movementThisStep, out rayHit, movementMagnitude, layerMaskCol.value)))
			{
				if (!(disableCol))
				{
					thisRigidbody.position = rayHit.point - ((movementThisStep / movementMagnitude) * partialExtent);
				}
			}
		}
		previousPosition = thisRigidbody.position;
		if (takeFlagUp)
		{
			// Moves a tenth of the remaining distance each step and stops once within 0.02 of the
			// target.
			flagObj.transform.position = new Vector3(flagObj.transform.position.x, flagObj.transform.position.y + ((flagTopPos - flagObj.transform.position.y) / 10f), flagObj.transform.position.z);
			if ((flagObj.transform.position.y > (flagTopPos - 0.02f)))
			{
				takeFlagUp = false;
			}
		}
		else
		{
			if (takeFlagDown)
			{
				flagObj.transform.position = new Vector3(flagObj.transform.position.x, flagObj.transform.position.y + ((flagBottomPos - flagObj.transform.position.y) / 10f), flagObj.transform.position.z);
				if ((flagObj.transform.position.y < (flagBottomPos + 0.02f)))
				{
					takeFlagDown = false;
				}
			}
		}
	}
	/// <summary>
	/// Applies the scaling matrix, then draws the loading overlay, the confirm window, or the
	/// screen chosen by curInGameScreen.
	/// </summary>
	public virtual void OnGUI()
	{
		GUI.matrix = guiMatrix;
		if (loading)
		{
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.4f);
			GUI.DrawTexture(new Rect(0, 0, mainMenu.SCREEN_WIDTH, mainMenu.SCREEN_HEIGHT), mainMenu.blackFillTex);
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1.0f);
			// Shifting right by one halves the integer difference, which centres the label in
			// design units.
			GUI.Label(new Rect((mainMenu.SCREEN_WIDTH - (280 * mul)) >> 1, (mainMenu.SCREEN_HEIGHT - (25 * mul)) >> 1, 280 * mul, 25 * mul), "Loading...", mainMenu.centerSmallText);
		}
		else
		{
			if (curInGameScreen != CUR_INGAME_SCREEN.HUD)
			{
				// Slide animation runs only off the HUD, so the value left over from the last
				// panel is kept until another panel is shown.
				btnAnimValue = Mathf.SmoothDamp(btnAnimValue, btnAnimTarget, ref btnAnimVel, 0.1f);
			}
			if (showMessageWindow)
			{
				makeConfirmWindow(new Rect((mainMenu.SCREEN_WIDTH - (420 * mul)) >> 1, (mainMenu.SCREEN_HEIGHT - (170 * mul)) >> 1, 420 * mul, 170 * mul));
			}
			else
			{
				switch(curInGameScreen)
				{
					case CUR_INGAME_SCREEN.HUD:
					{
						hudGui();
						break;
					}
					case CUR_INGAME_SCREEN.PAUSE_MENU:
					{
						pauseGui();
						break;
					}
					case CUR_INGAME_SCREEN.SETTINGS:
					{
						settingsGui();
						break;
					}
					case CUR_INGAME_SCREEN.SCORECARD:
					{
						scorecardGui();
						break;
					}
					case CUR_INGAME_SCREEN.CHAM_END_HOLE_CONTINUE:
					{
						chamEndHoleContinueGui();
						break;
					}
					case CUR_INGAME_SCREEN.TT_LEVEL_COMPLETE:
					{
						ttLevelCompleteGui();
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Called through Invoke after a panel has slid out. It switches screens and sets the target
	/// back to 0 so the new panel slides in.
	/// </summary>
	public virtual void switchScreenAfterDelay()
	{
		btnAnimTarget = 0;
		curInGameScreen = screenToSwith;
	}
	/// <summary>
	/// HUD screen. In tee mode it shows the confirm button that ends tee positioning, otherwise the
	/// active meter while the ball rests. It also draws the pause and tee buttons, the championship
	/// shot counter and the sliding alert.
	/// </summary>
	public virtual void hudGui()
	{
		if (teePositionOn)
		{
			if (GUI.Button(meter1strikeBtnRect, string.Empty, mainMenu.okBtnStyle))
			{
				playButtonClickSound();
				teePositionOn = false;
				iPhoneTouchX = 0;
				// Leaving tee mode parks and hides the tee arrow and clears leftover swipe inertia
				// so the first aim swipe starts from rest.
				teeingArrowObj.transform.position = new Vector3(teeingArrowObj.transform.position.x, 200, teeingArrowObj.transform.position.z);
				teeingArrowObj.SetActive(false);
				if (mainMenu.controlMode == CONTROLS.DRAG)
				{
					meter4PowerObj.transform.position = thisTransform.position;
				}
			}
		}
		else
		{
			if (ballIsStanding)
			{
				switch(mainMenu.controlMode)
				{
					case CONTROLS.SET_POWER:
					{
						powerMeterGui1();
						break;
					}
					case CONTROLS.UP_DOWN:
					{
						powerMeterGui2();
						break;
					}
					case CONTROLS.SWING:
					{
						powerMeterGui3();
						break;
					}
					case CONTROLS.DRAG:
					{
						powerMeterGui4();
						break;
					}
				}
			}
		}
		// GUI.enabled is turned off just around the button and back on, so other widgets are not
		// disabled.
		if (scheduleStrike)
		{
			GUI.enabled = false;
		}
		if (GUI.Button(pauseBtnRect, string.Empty, pauseBtnStyle))
		{
			playButtonClickSound();
			pauseGame();
		}
		if (scheduleStrike)
		{
			GUI.enabled = true;
		}
		if (teeCanPosition && !teePositionOn)
		{
			if (scheduleStrike)
			{
				GUI.enabled = false;
			}
			if (GUI.Button(teePosBtnRect, string.Empty, teePosBtnStyle))
			{
				playButtonClickSound();
				// Returning to tee mode hides the guide dots and the DRAG arrow by parking them.
				teePositionOn = true;
				teeingArrowObj.SetActive(true);
				teeingArrowObj.transform.position = thisTransform.position;
				if (mainMenu.guideDotsEnabled)
				{
					for (i = 0; i < 5; i++)
					{
						guideDots[i].transform.position = new Vector3(0, 200, 0);
					}
				}
				if (mainMenu.controlMode == CONTROLS.DRAG)
				{
					meter4PowerObj.transform.position = new Vector3(meter4PowerObj.transform.position.x, 200, meter4PowerObj.transform.position.z);
				}
			}
			if (scheduleStrike)
			{
				GUI.enabled = true;
			}
		}
		if (mainMenu.gameMode == GAME_MODES.CHAMPIONSHIP)
		{
			GUI.Box(new Rect(mainMenu.SCREEN_WIDTH - (65 * mul), 5 * mul, 60 * mul, 30 * mul), string.Empty, mainMenu.roundRectBox2);
			// Shows shots so far against par for the current hole.
			GUI.Label(new Rect(mainMenu.SCREEN_WIDTH - (65 * mul), 5 * mul, 60 * mul, 30 * mul), shotCount + "/" + levelParArray[currentHole], mainMenu.centerSmallText);
		}
		if (showAlert)
		{
			alertsPosY = Mathf.SmoothDamp(alertsPosY, alertsPosTargetY, ref alertVelocity, 0.3f);
			GUI.Box(new Rect((mainMenu.SCREEN_WIDTH - (300 * mul)) >> 1, alertsPosY, 300 * mul, 60 * mul), string.Empty, mainMenu.roundRectBox1);
			GUI.Label(new Rect((mainMenu.SCREEN_WIDTH - (300 * mul)) >> 1, alertsPosY - (2 * mul), 300 * mul, 60 * mul), alertText, mainMenu.centerBigText);
			// Once the banner is heading out and within 2*mul of the out position, it is no longer
			// drawn.
			if ((alertsPosTargetY == alertsPosOutY) && (alertsPosY < (alertsPosOutY + (2 * mul)))) 
			{
				showAlert = false;
			}
		}
	}
	/// <summary>
	/// SET_POWER meter. It has a strike button and a vertical track whose thumb sits at the top for
	/// power 1 and at the bottom for power 0.
	/// </summary>
	public virtual void powerMeterGui1()
	{
		if (scheduleStrike)
		{
			GUI.enabled = false;
		}
		if (GUI.Button(meter1strikeBtnRect, string.Empty, strikeBtnStyle))
		{
			// Zero power still plays the swing but schedules no strike.
			if ((strikePowerVal > 0))
			{
				scheduleStrike = true;
			}
			playStrikeAnimations();
		}
		if (scheduleStrike)
		{
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 0.5f);
		}
		GUI.DrawTexture(powerMeter1Rect, powerMeter1bg);
		// The thumb travels over the track height minus 42*mul. At power 0.5 it sits halfway
		// between y+7*mul and the lowest thumb position.
		sliderThumbY = powerMeter1Rect.y + (7 * mul) + (((powerMeter1Rect.height) - (42 * mul)) * (Mathf.Abs(1f - strikePowerVal)));
		GUI.DrawTexture(new Rect(powerMeter1Rect.x + (14 * mul), sliderThumbY, 32 * mul, 32 * mul), powerMeter1thumb);
		if (scheduleStrike)
		{
			GUI.enabled = true;
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1.0f);
		}
		if (settingPowerNow)
		{
			GUI.Box(new Rect((mainMenu.SCREEN_WIDTH / 2) - (35 * mul), 100 * mul, 70 * mul, 40 * mul), string.Empty, mainMenu.roundRectBox2);
			GUI.Label(new Rect((mainMenu.SCREEN_WIDTH / 2) - (35 * mul), (100 * mul) + (1 * mul), 70 * mul, 40 * mul), (int)((100f) * (strikePowerVal)) + "%", mainMenu.centerSmallText);
		}
	}
	/// <summary>
	/// SET_POWER input. A pending strike fires when neither raiseStick nor strike is still playing,
	/// which matches the hit to the animation. Otherwise a press inside the track starts power
	/// setting until release.
	/// </summary>
	public virtual void powerMeterUpdate1()
	{
		if (scheduleStrike)
		{
			if (!(playerCharObj[mainMenu.selectedPlayer].animation.IsPlaying("raiseStick")))
			{
				if (!(playerCharObj[mainMenu.selectedPlayer].animation.IsPlaying("strike")))
				{
					strikeTheBall();
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				var tmpRect = new Rect(powerMeter1Rect.x * (Screen.width / nativeWidth), powerMeter1Rect.y * (Screen.height / nativeHeight), powerMeter1Rect.width * (Screen.width / nativeWidth), powerMeter1Rect.height * (Screen.height / nativeHeight));
				// Flips the pointer's bottom-origin y to GUI top-origin using the real screen
				// height before the hit test.
				if (tmpRect.Contains(new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y - (mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight)))))) 
				{
					settingPowerNow = true;
				}
			}
			if (Input.GetMouseButtonUp(0))
			{
				settingPowerNow = false;
			}
			if (settingPowerNow)
			{
				// Power comes from pointer height over the scaled track span, clamped to the range
				// 0 to 1.
				strikePowerVal = Mathf.Clamp((Input.mousePosition.y - (powerMeter1Rect.y + (7 * mul))*(Screen.height/ nativeHeight)) / (((powerMeter1Rect.height - (42 * mul)))*(Screen.height / nativeHeight)), 0f, 1f);
			}
		}
	}
	/// <summary>
	/// UP_DOWN meter. While started, power climbs at 0.7 per second to 1 and falls back to 0
	/// repeatedly, and a needle rotates with it.
	/// </summary>
	public virtual void powerMeterGui2()
	{
		GUI.DrawTexture(meter2strikeBtnRect, strikeBtnStyle.normal.background);
		GUI.DrawTexture(meter2bgRect, powerMeter2bg);
		if (powerMeter2start)
		{
			if (!(powerMeter2decrease))
			{
				strikePowerVal = strikePowerVal + (0.7f * (Time.deltaTime));
				if ((strikePowerVal >= 1.0f))
				{
					powerMeter2decrease = true;
				}
			}
			else
			{
				strikePowerVal = strikePowerVal - (0.7f * (Time.deltaTime));
				if ((strikePowerVal <= 0))
				{
					strikePowerVal = 0;
					powerMeter2decrease = false;
				}
			}
		}
		if ((mainMenu.handMode == HAND_MODE.Right))
		{
			// Right hand sweeps -146 to 0 degrees, and left hand mirrors it. Power 0.5 gives -73
			// degrees.
			powerMeter2rotation = -146f + (146f * strikePowerVal);
		}
		else
		{
			powerMeter2rotation = 146f - (146f * strikePowerVal);
		}
		GUIUtility.RotateAroundPivot(powerMeter2rotation, powerMeter2RotPivot);
		GUI.DrawTexture(meter2powerRect, powerMeter2power);
		// Restores the scaling matrix because RotateAroundPivot changed GUI.matrix.
		GUI.matrix = guiMatrix;
	}
	/// <summary>
	/// UP_DOWN input. The first tap on the strike button starts the oscillation, and the second
	/// schedules a strike at the current power. A tap elsewhere cancels and returns to idle.
	/// </summary>
	public virtual void powerMeterUpdate2()
	{
		if (scheduleStrike)
		{
			if (!(playerCharObj[mainMenu.selectedPlayer].animation.IsPlaying("raiseStick")))
			{
				if (!(playerCharObj[mainMenu.selectedPlayer].animation.IsPlaying("strike")))
				{
					strikeTheBall();
					strikePowerVal = 0;
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				var tmpRect = new Rect(meter2strikeBtnRect.x * (Screen.width / nativeWidth), meter2strikeBtnRect.y * (Screen.height / nativeHeight), meter2strikeBtnRect.width * (Screen.width / nativeWidth), meter2strikeBtnRect.height * (Screen.height / nativeHeight));
				if (tmpRect.Contains(new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y - (mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight)))))) 
				{
					if (!(powerMeter2start))
					{
						powerMeter2start = true;
						playerCharObj[mainMenu.selectedPlayer].animation.CrossFade("ready", 0.2f);
					}
					else
					{
						scheduleStrike = (strikePowerVal > 0);
						playStrikeAnimations();
						powerMeter2start = false;
						powerMeter2decrease = false;
					}
				}
				else
				{
					strikePowerVal = 0;
					powerMeter2start = false;
					powerMeter2decrease = false;
					playerCharObj[mainMenu.selectedPlayer].animation.CrossFadeQueued("idleAnim", 0.25f, QueueMode.PlayNow);
				}
			}
		}
	}
	/// <summary>
	/// SWING meter. A power bar is clipped by a group whose height is power times 200*mul, and a
	/// slider thumb is drawn over it. The tutorial hand bounces on the track until the first
	/// strike.
	/// </summary>
	public virtual void powerMeterGui3()
	{
		GUI.BeginGroup(new Rect(powerMeter3PowerX, 92 * mul, 52 * mul, strikePowerVal * 200 * mul));
		GUI.Label(new Rect(0, 0, 52 * mul, 200 * mul), string.Empty, powerMeter3power);
		GUI.EndGroup();
		GUI.DrawTexture(powerMeter3Rect, powerMeter3bg);
		sliderThumbY = powerMeter3Rect.y + ((powerMeter3Rect.height - (20 * mul)) * powerMeter3SliderVal);
		GUI.DrawTexture(new Rect(powerMeter3Rect.x + (16 * mul), sliderThumbY, 32 * mul, 32 * mul), powerMeter1thumb);
		if (showHelpHand)
		{
			if (helpHandDown)
			{
				// Moves down at 1.1 per second to 1, then up at 2 per second to -1. It is drawn
				// only for positive values, so it pauses while off the track.
				helpHandY += (1.1f * Time.deltaTime);
				if ((helpHandY >= 1.0f))
				{
					helpHandUp = true;
					helpHandDown = false;
				}
			}
			else
			{
				if (helpHandUp)
				{
					helpHandY -= (2f * Time.deltaTime);
					if ((helpHandY <= -1.0f))
					{
						helpHandUp = false;
						helpHandDown = true;
					}
				}
			}
			if ((helpHandY > 0))
			{
				GUI.DrawTexture(new Rect(powerMeter3Rect.x + (16 * mul), powerMeter3Rect.y + (helpHandY * 150 * mul), 46 * mul, 53 * mul), helpHandTex);
			}
		}
	}
	/// <summary>
	/// SWING input. Dragging the slider down from the start area raises the club and records the
	/// deepest point as power. Pushing back to the top, or releasing once the slider is above half
	/// the peak, strikes at that peak.
	/// </summary>
	public virtual void powerMeterUpdate3()
	{
		if (Input.GetMouseButtonDown(0))
		{
			var tmpRect = new Rect(powerMeter3StartRect.x * (Screen.width / nativeWidth), powerMeter3StartRect.y * (Screen.height / nativeHeight), powerMeter3StartRect.width * (Screen.width / nativeWidth), powerMeter3StartRect.height * (Screen.height / nativeHeight));
			if (tmpRect.Contains(new Vector2(Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y - (mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight)))))) 
			{
				settingPowerNow = true;
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			settingPowerNow = false;
			// For example, a peak of 0.8 released at 0.3 strikes, because 0.3 is below 0.4.
			// Released at 0.6 it cancels and returns to idle.
			if (!((strikePowerVal <= 0)) && (powerMeter3SliderVal < (strikePowerVal / 2)))
			{
				strikeTheBall();
				playStrikeAnimations();
			}
			else
			{
				playerCharObj[mainMenu.selectedPlayer].animation.CrossFadeQueued("idleAnim", 0.25f, QueueMode.PlayNow);
			}
			powerMeter3SliderVal = 0;
			strikePowerVal = 0;
		}
		if (settingPowerNow)
		{
			powerMeter3SliderVal = Mathf.Clamp((Mathf.Abs(Input.mousePosition.y - (mainMenu.SCREEN_HEIGHT * (Screen.height / nativeHeight))) - ((powerMeter3Rect.y + (16 * mul))*(Screen.height / nativeHeight))) / (((powerMeter3Rect.height - (20 * mul)))*(Screen.height / nativeHeight)), 0f, 1f);
			playerCharObj[mainMenu.selectedPlayer].animation.CrossFade("raiseStick", 0.2f);
			// The swing animation is scrubbed directly by the slider position.
			playerCharObj[mainMenu.selectedPlayer].animation["raiseStick"].normalizedTime = powerMeter3SliderVal;
			if ((powerMeter3SliderVal > strikePowerVal))
			{
				strikePowerVal = powerMeter3SliderVal;
			}
			if ((!(strikePowerVal <= 0)) && (powerMeter3SliderVal == 0))
			{
				settingPowerNow = false;
				strikeTheBall();
				playStrikeAnimations();
				powerMeter3SliderVal = 0;
				strikePowerVal = 0;
			}
		}
	}
	/// <summary>
	/// DRAG meter overlay. It shows the percentage while a drag is active.
	/// </summary>
	public virtual void powerMeterGui4()
	{
		if (meter4Start)
		{
			GUI.Box(new Rect((mainMenu.SCREEN_WIDTH / 2) - (35 * mul), 10 * mul, 70 * mul, 40 * mul), string.Empty, mainMenu.roundRectBox2);
			GUI.Label(new Rect((mainMenu.SCREEN_WIDTH / 2) - (35 * mul), (10 * mul) + (1 * mul), 70 * mul, 40 * mul), (int)((100f) * (strikePowerVal)) + "%", mainMenu.centerSmallText);
		}
	}
	/// <summary>
	/// DRAG input. A press within 30*mul of the ball's screen point starts aiming. Release strikes
	/// above 1% power, otherwise it restores the start angle and idles. A pending strike fires once
	/// the swing animations finish.
	/// </summary>
	public virtual void powerMeterUpdate4()
	{
		if (scheduleStrike)
		{
			if (!(playerCharObj[mainMenu.selectedPlayer].animation.IsPlaying("raiseStick")))
			{
				if (!(playerCharObj[mainMenu.selectedPlayer].animation.IsPlaying("strike")))
				{
					strikeTheBall();
					strikePowerVal = 0;
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				meter4BallScreenPos = cameraObj.WorldToScreenPoint(thisTransform.position);
				var tmpRect = new Rect(meter4BallScreenPos.x - (30 * mul), meter4BallScreenPos.y - (30 * mul), 60 * mul, 60 * mul);
				if (tmpRect.Contains(Input.mousePosition)) 
				{
					meter4StartAngle = playerXrotation;
					meter4Start = true;
				}
			}
			else
			{
				if (Input.GetMouseButtonUp(0))
				{
					if (meter4Start)
					{
						if (!((strikePowerVal <= 0.01f)))
						{
							scheduleStrike = true;
							playStrikeAnimations();
							meter4PowerVal = 0;
						}
						else
						{
							playerXrotation = meter4StartAngle;
							strikePowerVal = 0;
							playerCharObj[mainMenu.selectedPlayer].animation.CrossFadeQueued("idleAnim", 0.25f, QueueMode.PlayNow);
						}
						meter4Start = false;
					}
				}
			}
		}
		if (meter4Start)
		{
			// The raise animation follows the smoothed arrow power, so the club lifts with the
			// pull.
			playerCharObj[mainMenu.selectedPlayer].animation.CrossFade("raiseStick", 0.2f);
			playerCharObj[mainMenu.selectedPlayer].animation["raiseStick"].normalizedTime = meter4PowerVal;
		}
	}
	/// <summary>
	/// Pause menu. It has resume, settings, a mode-specific restart, and main menu.
	/// </summary>
	public virtual void pauseGui()
	{
		GUI.BeginGroup(new Rect((mainMenu.SCREEN_WIDTH - (280 * mul)) >> 1, ((mainMenu.SCREEN_HEIGHT - (290 * mul)) >> 1) + (5 * mul), 280 * mul, 290 * mul));
		GUI.Box(new Rect(0, 0, 280 * mul, 290 * mul), string.Empty, mainMenu.roundRectBox1);
		GUI.Label(new Rect(0, 10 * mul, 280 * mul, 25 * mul), "Game Paused", mainMenu.centerSmallText);
		if (GUI.Button(new Rect((280 * mul - mainMenu.BUTTON_W) >> 1, PAUSE_MENU_BTN_START_Y, mainMenu.BUTTON_W, mainMenu.BUTTON_H), "Resume", mainMenu.btnStyle))
		{
			playButtonClickSound();
			Time.timeScale = 1;
			gamePaused = false;
			curInGameScreen = CUR_INGAME_SCREEN.HUD;
			// Resume parks whichever aid the current control mode does not use, then reapplies the
			// hand layout in case settings changed it.
			if (mainMenu.controlMode == CONTROLS.DRAG)
			{
				for (i = 0; i < 5; i++)
				{
					guideDots[i].transform.position = new Vector3(0, 200, 0);
				}
			}
			else
			{
				meter4PowerObj.transform.position = new Vector3(meter4PowerObj.transform.position.x, 200, meter4PowerObj.transform.position.z);
				if (!(mainMenu.guideDotsEnabled))
				{
					for (i = 0; i < 5; i++)
					{
						guideDots[i].transform.position = new Vector3(0, 200, 0);
					}
				}
			}
			switchControls();
		}
		if (GUI.Button(new Rect((280 * mul - mainMenu.BUTTON_W) >> 1, PAUSE_MENU_BTN_START_Y + mainMenu.BUTTON_Y_DISP, mainMenu.BUTTON_W, mainMenu.BUTTON_H), "Settings", mainMenu.btnStyle))
		{
			playButtonClickSound();
			curInGameScreen = CUR_INGAME_SCREEN.SETTINGS;
		}
		if (mainMenu.gameMode == GAME_MODES.CHAMPIONSHIP)
		{
			if (GUI.Button(new Rect((280 * mul - mainMenu.BUTTON_W) >> 1, PAUSE_MENU_BTN_START_Y + (mainMenu.BUTTON_Y_DISP * 2), mainMenu.BUTTON_W, mainMenu.BUTTON_H), "Restart Course", mainMenu.btnStyle))
			{
				messageConfirmTextString = "Your current course progression will be lost.\nDo you want to restart?";
				messageConfirmFunctionToCall = "restartCourseCallback";
				showMessageWindow = true;
			}
		}
		else
		{
			if (mainMenu.gameMode == GAME_MODES.TIME_TRIAL)
			{
				if (GUI.Button(new Rect((280 * mul - mainMenu.BUTTON_W) >> 1, PAUSE_MENU_BTN_START_Y + (mainMenu.BUTTON_Y_DISP * 2), mainMenu.BUTTON_W, mainMenu.BUTTON_H), "Restart Hole", mainMenu.btnStyle))
				{
					playButtonClickSound();
					saveTotalTime();
					loading = true;
					Application.LoadLevel(string.Empty + (currentHole + 1));
				}
			}
		}
		if (GUI.Button(new Rect((280 * mul - mainMenu.BUTTON_W) >> 1, PAUSE_MENU_BTN_START_Y + (mainMenu.BUTTON_Y_DISP * 3), mainMenu.BUTTON_W, mainMenu.BUTTON_H), "Main Menu", mainMenu.btnStyle))
		{
			playButtonClickSound();
			saveTotalTime();
			loading = true;
			Application.LoadLevel("mainMenu");
		}
		GUI.EndGroup();
	}
	/// <summary>
	/// Modal yes/no box. Yes restores time and calls the stored method by name after a short Invoke
	/// delay.
	/// </summary>
	public virtual void makeConfirmWindow(Rect rectVal)
	{
		GUI.Box(new Rect(rectVal.x, rectVal.y, rectVal.width, rectVal.height), string.Empty, mainMenu.roundRectBox1);
		GUI.Label(new Rect(rectVal.x, rectVal.y + (18 * mul), rectVal.width, 70 * mul), messageConfirmTextString, mainMenu.centerSmallText);
		if (GUI.Button(new Rect(rectVal.x + (20 * mul), rectVal.y + (100 * mul), 185 * mul, mainMenu.BUTTON_H), "Cancel", mainMenu.btnStyle))
		{
			showMessageWindow = false;
			playButtonClickSound();
		}
		if (GUI.Button(new Rect(rectVal.x + (215 * mul), rectVal.y + (100 * mul), 185 * mul, mainMenu.BUTTON_H), "Yes", mainMenu.btnStyle))
		{
			Time.timeScale = 1;
			playButtonClickSound();
			Invoke(messageConfirmFunctionToCall, 0.01f);
		}
	}
	/// <summary>
	/// Restarts the championship course at its first hole. Clearing chamGameContinued makes Start
	/// create a fresh shot array.
	/// </summary>
	public virtual void restartCourseCallback()
	{
		playButtonClickSound();
		saveTotalTime();
		loading = true;
		currentHole = currentCourse * 9;
		mainMenu.chamGameContinued = false;
		Application.LoadLevel(string.Empty + (currentHole + 1));
	}
	/// <summary>
	/// In-game settings for control mode, hand mode, guide dots, sound effects and music volume.
	/// Each change is written to PlayerPrefs at once.
	/// </summary>
	public virtual void settingsGui()
	{
		GUI.Box(new Rect((mainMenu.SCREEN_WIDTH - (460 * mul)) >> 1, (mainMenu.SCREEN_HEIGHT - (300 * mul)) >> 1, 460 * mul, 300 * mul), string.Empty, mainMenu.roundRectBox1);
		GUI.BeginGroup(new Rect((mainMenu.SCREEN_WIDTH - (480 * mul)) >> 1, (mainMenu.SCREEN_HEIGHT - (320 * mul)) >> 1, 480 * mul, 320 * mul));
		GUI.Label(new Rect(38 * mul, 35 * mul, 100 * mul, 20 * mul), "CONTROLS:", mainMenu.leftSmallText2);
		if (GUI.Button(new Rect(37 * mul, 60 * mul, 110 * mul, 130 * mul), string.Empty, mainMenu.levelBtnStyle))
		{
			// Advances to the next mode, skips UP_DOWN if that is the one reached, and wraps to
			// SET_POWER after DRAG. Power is then reset for the new mode.
			mainMenu.controlMode++;
			if ((mainMenu.controlMode == CONTROLS.UP_DOWN))
			{
				mainMenu.controlMode++;
			}
			if ((mainMenu.controlMode > CONTROLS.DRAG))
			{
				mainMenu.controlMode = CONTROLS.SET_POWER;
			}
			PlayerPrefs.SetInt("controlMode", (int)(mainMenu.controlMode));
			setInitialStrikePower();
			playButtonClickSound();
		}
		GUI.DrawTexture(new Rect(42 * mul, 65 * mul, 100 * mul, 100 * mul), mainMenu.controlsTexArray[(int)(mainMenu.controlMode)]);
		GUI.Label(new Rect(41 * mul, 166 * mul, 100 * mul, 20 * mul), mainMenu.controlNames[(int)(mainMenu.controlMode)], mainMenu.centerSmallText2);
		if (GUI.Button(new Rect(33 * mul, 210 * mul, 200 * mul, 45 * mul), mainMenu.handMode + " Handed", mainMenu.btnStyle))
		{
			if ((mainMenu.handMode == HAND_MODE.Right))
			{
				mainMenu.handMode = HAND_MODE.Left;
			}
			else
			{
				mainMenu.handMode = HAND_MODE.Right;
			}
			PlayerPrefs.SetInt("handMode", (int)(mainMenu.handMode));
			playButtonClickSound();
		}
		GUI.Label(new Rect(251 * mul, 35 * mul, 100 * mul, 20 * mul), "SETTINGS:", mainMenu.leftSmallText2);
		if (GUI.Button(new Rect(247 * mul, 60 * mul, 200 * mul, 45 * mul), "Guide Dots: " + (!(mainMenu.guideDotsEnabled) ? "OFF" : "ON"), mainMenu.btnStyle))
		{
			if ((mainMenu.guideDotsEnabled))
			{
				mainMenu.guideDotsEnabled = false;
			}
			else
			{
				mainMenu.guideDotsEnabled = true;
			}
			PlayerPrefs.SetInt("guideDotsEnabled", (!(mainMenu.guideDotsEnabled) ? 0 : 1));
			playButtonClickSound();
		}
		if (GUI.Button(new Rect(247 * mul, 165 * mul, 200 * mul, 45 * mul), "Sound FX: " + (!(mainMenu.soundEnabled) ? "OFF" : "ON"), mainMenu.btnStyle))
		{
			if ((mainMenu.soundEnabled))
			{
				mainMenu.soundEnabled = false;
			}
			else
			{
				mainMenu.soundEnabled = true;
			}
			PlayerPrefs.SetInt("soundEnabled", (!(mainMenu.soundEnabled) ? 0 : 1));
			playButtonClickSound();
		}
		if (GUI.Button(new Rect(247 * mul, 210 * mul, 200 * mul, 45 * mul), "Music: " + (mainMenu.musicVol <= 0 ? "OFF" : (mainMenu.musicVol * 25) + "%"), mainMenu.btnStyle))
		{
			// Music cycles through 0 to 4. The volume is that step over 4 and the label shows it
			// times 25, so step 3 is 75%.
			mainMenu.musicVol++;
			if ((mainMenu.musicVol > 4))
			{
				mainMenu.musicVol = 0;
			}
			musicObj.audio.volume = mainMenu.musicVol / 4f;
			PlayerPrefs.SetInt("musicVol", mainMenu.musicVol);
			if (mainMenu.musicVol > 0 && !musicObj.audio.isPlaying)
			{
				musicObj.audio.Play();
			}
			playButtonClickSound();
		}
		GUI.EndGroup();
		if (GUI.Button(mainMenu.backBtnRect, "<<", mainMenu.btnStyle))
		{
			curInGameScreen = CUR_INGAME_SCREEN.PAUSE_MENU;
			playButtonClickSound();
		}
	}
	/// <summary>
	/// Championship scorecard, sliding in vertically. It lists the nine holes, the result term for
	/// this hole, the totals and the button to go on.
	/// </summary>
	public virtual void scorecardGui()
	{
		GUI.BeginGroup(new Rect((mainMenu.SCREEN_WIDTH - (480 * mul)) >> 1, ((mainMenu.SCREEN_HEIGHT - (320 * mul)) >> 1) + (btnAnimValue * mainMenu.SCREEN_HEIGHT), 480 * mul, 320 * mul));
		GUI.Box(new Rect(15 * mul, 15 * mul, 240 * mul, 290 * mul), string.Empty, mainMenu.roundRectBox1);
		GUI.DrawTexture(new Rect(20 * mul, 50 * mul, 230 * mul, 1 * mul), mainMenu.onePxWhite);
		GUI.Label(new Rect(30 * mul, 20 * mul, 60 * mul, 30 * mul), "Hole", mainMenu.centerSmallText2);
		GUI.Label(new Rect(100 * mul, 20 * mul, 60 * mul, 30 * mul), "Par", mainMenu.centerSmallText2);
		GUI.Label(new Rect(170 * mul, 20 * mul, 60 * mul, 30 * mul), "Shots", mainMenu.centerSmallText2);
		for (i = 0; i < 9; i++)
		{
			GUI.Label(new Rect(30 * mul, (60 + (i * 25)) * mul, 60 * mul, 25 * mul), string.Empty + (i + 1), mainMenu.centerSmallText);
			// Unplayed holes, with a shot count of zero, show only their number. Over-par results
			// are tinted red, under-par green.
			if (shotsArray[i] != 0)
			{
				GUI.Label(new Rect(100 * mul, (60 + (i * 25)) * mul, 60 * mul, 25 * mul), string.Empty + levelParArray[(9 * currentCourse) + i], mainMenu.centerSmallText);
				if (shotsArray[i] > levelParArray[(9 * currentCourse) + i])
				{
					GUI.color = new Color(255f, 46f / 255f, 46f / 255f);
				}
				else
				{
					if (shotsArray[i] < levelParArray[(9 * currentCourse) + i])
					{
						GUI.color = Color.green;
					}
				}
				GUI.Label(new Rect(170 * mul, (60 + (i * 25)) * mul, 60 * mul, 25 * mul), string.Empty + shotsArray[i], mainMenu.centerSmallText);
				GUI.color = Color.white;
			}
		}
		GUI.Box(new Rect(265 * mul, 15 * mul, 200 * mul, 45 * mul), string.Empty, mainMenu.roundRectBox1);
		if (shotCount == 1)
		{
			GUI.Label(new Rect(265 * mul, 13 * mul, 200 * mul, 45 * mul), "Hole in One", mainMenu.centerSmallText);
		}
		else
		{
			// More than three over par has no term. With par 3, seven shots gives 7-3+9 = 13,
			// which is past the table.
			if (shotCount - levelParArray[currentHole] + 9 > 12)
			{
				GUI.Label(new Rect(265 * mul, 13 * mul, 200 * mul, 45 * mul), "Too Many Shots", mainMenu.centerSmallText);
			}
			else
			{
				GUI.Label(new Rect(265 * mul, 13 * mul, 200 * mul, 45 * mul), termsArray[shotCount - levelParArray[currentHole] + 9], mainMenu.centerSmallText);
			}
		}
		GUI.Box(new Rect(265 * mul, 60 * mul, 200 * mul, 175 * mul), string.Empty, mainMenu.roundRectBox1);
		GUI.Label(new Rect(265 * mul, 70 * mul, 200 * mul, 25 * mul), "Total Shots", mainMenu.centerSmallText2);
		GUI.Label(new Rect(265 * mul, 95 * mul, 200 * mul, 25 * mul), string.Empty + scTotalShots, mainMenu.centerBigText);
		GUI.Label(new Rect(265 * mul, 125 * mul, 200 * mul, 25 * mul), "Total Score", mainMenu.centerSmallText2);
		if (scTotalScore > 0)
		{
			GUI.color = new Color(255f, 46f / 255f, 46f / 255f);
		}
		else
		{
			if (scTotalScore < 0)
			{
				GUI.color = Color.green;
			}
		}
		GUI.Label(new Rect(265 * mul, 150 * mul, 200 * mul, 25 * mul), string.Empty + scTotalScore, mainMenu.centerBigText);
		GUI.color = Color.white;
		GUI.Label(new Rect(265 * mul, 180 * mul, 200 * mul, 45 * mul), "Total Par: " + parTotalArray[currentCourse], mainMenu.centerSmallText);
		// The ninth hole of a course, where (currentHole+1) is a multiple of 9, leads to the
		// course-complete screen instead of the next hole.
		if ((currentHole + 1) % 9 != 0)
		{
			if (GUI.Button(new Rect(265 * mul, 243 * mul, 200 * mul, 60 * mul), "Next Hole", mainMenu.btnStyle))
			{
				playButtonClickSound();
				currentHole++;
				loading = true;
				Application.LoadLevel(string.Empty + (currentHole + 1));
			}
		}
		else
		{
			if (GUI.Button(new Rect(265 * mul, 243 * mul, 200 * mul, 60 * mul), "Continue", mainMenu.btnStyle))
			{
				playButtonClickSound();
				btnAnimTarget = 1;
				screenToSwith = CUR_INGAME_SCREEN.CHAM_END_HOLE_CONTINUE;
				Invoke("switchScreenAfterDelay", 0.2f);
			}
		}
		GUI.EndGroup();
	}
	/// <summary>
	/// Course-complete screen with the total score and stars. It offers course selection, and then
	/// the next course or, after the final hole, the main menu.
	/// </summary>
	public virtual void chamEndHoleContinueGui()
	{
		GUI.BeginGroup(new Rect((mainMenu.SCREEN_WIDTH - (480 * mul)) >> 1, ((mainMenu.SCREEN_HEIGHT - (320 * mul)) >> 1) + (btnAnimValue * mainMenu.SCREEN_HEIGHT), 480 * mul, 320 * mul));
		GUI.Box(new Rect(40 * mul, 30 * mul, 400 * mul, 260 * mul), string.Empty, mainMenu.roundRectBox1);
		GUI.Label(new Rect(40 * mul, 42 * mul, 400 * mul, 35 * mul), "Congratulations!", mainMenu.centerBigText);
		GUI.Label(new Rect(40 * mul, 80 * mul, 400 * mul, 25 * mul), "You Completed " + mainMenu.levelNames[currentCourse], mainMenu.centerSmallText);
		GUI.Label(new Rect(40 * mul, 115 * mul, 400 * mul, 25 * mul), "Your Score: " + scTotalScore, mainMenu.centerSmallText);
		GUI.DrawTexture(new Rect((480 * mul - 51 * mul) >> 1, 143 * mul, 51 * mul, 15 * mul), mainMenu.starTexArray[curLevelStar]);
		if (GUI.Button(new Rect(60 * mul, 220 * mul, 175 * mul, 50 * mul), "Select Course", mainMenu.btnStyle))
		{
			playButtonClickSound();
			mainMenu.showLevelSelectionOnStart = true;
			loading = true;
			// Writes the same marker the completion code writes, so no championship appears in
			// progress when the menu loads.
			PlayerPrefs.SetInt("chamCurrentCourse", 999);
			PlayerPrefs.SetInt("chamCurrentHole", 999);
			Application.LoadLevel("mainMenu");
		}
		if (currentHole == mainMenu.TOTAL_LEVELS - 1)
		{
			if (GUI.Button(new Rect(245 * mul, 220 * mul, 175 * mul, 50 * mul), "Main Menu", mainMenu.btnStyle))
			{
				playButtonClickSound();
				loading = true;
				PlayerPrefs.SetInt("chamCurrentCourse", 999);
				PlayerPrefs.SetInt("chamCurrentHole", 999);
				Application.LoadLevel("mainMenu");
			}
		}
		else
		{
			if (GUI.Button(new Rect(245 * mul, 220 * mul, 175 * mul, 50 * mul), "Next Course", mainMenu.btnStyle))
			{
				playButtonClickSound();
				currentCourse++;
				currentHole++;
				loading = true;
				Application.LoadLevel(string.Empty + (currentHole + 1));
			}
		}
		GUI.EndGroup();
	}
	/// <summary>
	/// Time-trial result, in two panels that slide in from opposite sides. It shows this time, best
	/// time and three-star time, with next, replay and hole-select buttons.
	/// </summary>
	public virtual void ttLevelCompleteGui()
	{
		GUI.BeginGroup(new Rect((mainMenu.SCREEN_WIDTH >> 1) - (225 * mul) - (btnAnimValue * mainMenu.SCREEN_WIDTH), (mainMenu.SCREEN_HEIGHT - (290 * mul)) >> 1, 270 * mul, 290 * mul));
		GUI.Box(new Rect(0, 0, 270 * mul, 290 * mul), string.Empty, mainMenu.roundRectBox1);
		// The shared style's alignment is changed for one label and put back right after, because
		// other screens rely on it being centred.
		mainMenu.centerBigText.alignment = TextAnchor.UpperLeft;
		GUI.Label(new Rect(20 * mul, 13 * mul, 200 * mul, 35 * mul), "Hole Complete", mainMenu.centerBigText);
		mainMenu.centerBigText.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(22 * mul, 46 * mul, 200 * mul, 30 * mul), (currentCourse + 1) + " - " + ((currentHole % 9) + 1), mainMenu.leftSmallText2);
		GUI.Label(new Rect(22 * mul, 85 * mul, 200 * mul, 30 * mul), "This Time:", mainMenu.leftSmallText2);
		GUI.Label(new Rect(22 * mul, 105 * mul, 200 * mul, 30 * mul), timePlayed + " s", mainMenu.leftSmallText);
		GUI.DrawTexture(new Rect(105 * mul, 86 * mul, 51 * mul, 15 * mul), mainMenu.starTexArray[curLevelStar]);
		GUI.Label(new Rect(22 * mul, 150 * mul, 200 * mul, 30 * mul), "Best Time:", mainMenu.leftSmallText2);
		GUI.Label(new Rect(22 * mul, 170 * mul, 200 * mul, 30 * mul), mainMenu.playerTimeArray[currentHole] + " s", mainMenu.leftSmallText);
		GUI.DrawTexture(new Rect(105 * mul, 151 * mul, 51 * mul, 15 * mul), mainMenu.starTexArray[mainMenu.playerTTStarArray[currentHole]]);
		GUI.Label(new Rect(22 * mul, 215 * mul, 200 * mul, 30 * mul), "3 Star Time:", mainMenu.leftSmallText2);
		GUI.Label(new Rect(22 * mul, 235 * mul, 200 * mul, 30 * mul), mainMenu.goldTimeArray[currentHole] + " s", mainMenu.leftSmallText);
		GUI.EndGroup();
		GUI.BeginGroup(new Rect((mainMenu.SCREEN_WIDTH >> 1) + (65 * mul) + (btnAnimValue * mainMenu.SCREEN_WIDTH), (mainMenu.SCREEN_HEIGHT - (320 * mul)) >> 1, 150 * mul, 320 * mul));
		if ((currentHole + 1) % 9 != 0)
		{
			if (GUI.Button(new Rect(0, 133 * mul, 150 * mul, 50 * mul), "Next Hole", mainMenu.btnStyle))
			{
				playButtonClickSound();
				currentHole++;
				loading = true;
				Application.LoadLevel(string.Empty + (currentHole + 1));
			}
		}
		else
		{
			if (currentHole == mainMenu.TOTAL_LEVELS - 1)
			{
				if (GUI.Button(new Rect(0, 133 * mul, 150 * mul, 50 * mul), "Main Menu", mainMenu.btnStyle))
				{
					playButtonClickSound();
					loading = true;
					Application.LoadLevel("mainMenu");
				}
			}
			else
			{
				if (GUI.Button(new Rect(0, 133 * mul, 150 * mul, 50 * mul), "Next Course", mainMenu.btnStyle))
				{
					playButtonClickSound();
					currentHole++;
					currentCourse++;
					loading = true;
					Application.LoadLevel(string.Empty + (currentHole + 1));
				}
			}
		}
		if (GUI.Button(new Rect(0, 193 * mul, 150 * mul, 50 * mul), "Play Again", mainMenu.btnStyle))
		{
			playButtonClickSound();
			loading = true;
			Application.LoadLevel(string.Empty + (currentHole + 1));
		}
		if (GUI.Button(new Rect(0, 253 * mul, 150 * mul, 50 * mul), "Select Hole", mainMenu.btnStyle))
		{
			playButtonClickSound();
			mainMenu.showHoleSelectionOnStart = true;
			loading = true;
			Application.LoadLevel("mainMenu");
		}
		GUI.EndGroup();
	}
	/// <summary>
	/// Launches the ball along the player's facing at 140 times power, so 0.5 gives 70 units per
	/// second. It records the shot origin, counts the shot and ends tee positioning. Zero power
	/// does nothing.
	/// </summary>
	public virtual void strikeTheBall()
	{
		if (!(strikePowerVal <= 0))
		{
			playSoundFX(strikeSound);
			thisRigidbody.velocity = playerObj.transform.forward * 140 * strikePowerVal;
			lastShotPos = thisTransform.position;
			// Only the first shot of the hole sets spawnPoint, because teeCanPosition is cleared
			// just below.
			if (teeCanPosition)
			{
				spawnPoint = thisTransform.position;
			}
			shotCount++;
			teeCanPosition = false;
			if (mainMenu.guideDotsEnabled)
			{
				for (i = 0; i < 5; i++)
				{
					guideDots[i].transform.position = new Vector3(0, 200, 0);
				}
			}
			scheduleStrike = false;
			if (showHelpHand)
			{
				PlayerPrefs.SetInt("showHelpHand", 0);
				showHelpHand = false;
			}
		}
	}
	/// <summary>
	/// Queues the swing for the current control mode. SWING plays only the follow-through because
	/// its raise was scrubbed by hand. Other modes chain raise, strike, follow-through and idle,
	/// and the meters wait on raiseStick and strike before calling strikeTheBall.
	/// </summary>
	public virtual void playStrikeAnimations()
	{
		switch(mainMenu.controlMode)
		{
			case CONTROLS.SET_POWER:
			{
				playerCharObj[mainMenu.selectedPlayer].animation.CrossFade("raiseStick", 0.17f);
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("strike", QueueMode.CompleteOthers, PlayMode.StopAll);
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("afterStrike", QueueMode.CompleteOthers, PlayMode.StopAll);
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("idleAnim", QueueMode.CompleteOthers, PlayMode.StopAll);
				break;
			}
			case CONTROLS.UP_DOWN:
			{
				playerCharObj[mainMenu.selectedPlayer].animation.Play("raiseStick", PlayMode.StopAll);
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("strike", QueueMode.CompleteOthers, PlayMode.StopAll);
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("afterStrike", QueueMode.CompleteOthers, PlayMode.StopAll);
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("idleAnim", QueueMode.CompleteOthers, PlayMode.StopAll);
				break;
			}
			case CONTROLS.SWING:
			{
				playerCharObj[mainMenu.selectedPlayer].animation.Play("afterStrike");
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("idleAnim", QueueMode.CompleteOthers, PlayMode.StopAll);
				break;
			}
			case CONTROLS.DRAG:
			{
				playerCharObj[mainMenu.selectedPlayer].animation.Play("raiseStick", PlayMode.StopAll);
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("strike", QueueMode.CompleteOthers, PlayMode.StopAll);
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("afterStrike", QueueMode.CompleteOthers, PlayMode.StopAll);
				playerCharObj[mainMenu.selectedPlayer].animation.PlayQueued("idleAnim", QueueMode.CompleteOthers, PlayMode.StopAll);
				break;
			}
		}
	}
	/// <summary>
	/// Scores the completed hole. Championship stores shots, totals and progress or the final
	/// results. Time trial records times and stars. Both then add play time and the per-result
	/// statistics.
	/// </summary>
	public virtual void holeTriggerEvent()
	{
		enteredHoleTrigger = true;
		playSoundFX(ballInHoleSound);
		if (mainMenu.gameMode == GAME_MODES.CHAMPIONSHIP)
		{
			// The hole's slot within the course is the global hole minus 9 per course. The totals
			// loop includes this new entry.
			shotsArray[currentHole - (9 * currentCourse)] = shotCount;
			for (i = 0; i < 9; i++)
			{
				if (shotsArray[i] != 0)
				{
					scTotalShots += shotsArray[i];
					scTotalScore += (shotsArray[i] - levelParArray[(9 * currentCourse) + i]);
				}
			}
			if ((currentHole + 1) % 9 != 0)
			{
				PlayerPrefsX.SetIntArray("chamShotsArray", shotsArray);
				PlayerPrefs.SetInt("chamCurrentCourse", currentCourse);
				PlayerPrefs.SetInt("chamCurrentHole", currentHole + 1);
			}
			else
			{
				mainMenu.chamGameContinued = false;
				PlayerPrefs.SetInt("chamCurrentCourse", 999);
				PlayerPrefs.SetInt("chamCurrentHole", 999);
				// Lower scores are better, so a new course record replaces a higher stored value.
				if (scTotalScore < mainMenu.hsDataArray[currentCourse])
				{
					mainMenu.hsDataArray[currentCourse] = scTotalScore;
					PlayerPrefs.SetInt("hs" + mainMenu.hsNamesArray[currentCourse], mainMenu.hsDataArray[currentCourse]);
				}
				// Stars by score relative to par: below -5 gives 3, -5 to 0 gives 2, above par
				// gives 1. Stored stars only ever rise.
				if ((scTotalScore < (-5)))
				{
					curLevelStar = 3;
				}
				else
				{
					if ((scTotalScore <= 0))
					{
						curLevelStar = 2;
					}
					else
					{
						curLevelStar = 1;
					}
				}
				if ((mainMenu.playerChamStarArray[currentCourse] < curLevelStar))
				{
					mainMenu.playerChamStarArray[currentCourse] = curLevelStar;
					PlayerPrefsX.SetIntArray("playerChamStarArray", mainMenu.playerChamStarArray);
				}
			}
			curInGameScreen = CUR_INGAME_SCREEN.SCORECARD;
		}
		else
		{
			if (mainMenu.gameMode == GAME_MODES.TIME_TRIAL)
			{
				// Time is truncated to hundredths. A stored best of 0 means none yet.
				timePlayed = (Mathf.Floor(Time.timeSinceLevelLoad * 100)) / 100;
				if (((mainMenu.playerTimeArray[currentHole] == 0) || (mainMenu.playerTimeArray[currentHole] > timePlayed)))
				{
					mainMenu.playerTimeArray[currentHole] = timePlayed;
					PlayerPrefsX.SetFloatArray("playerTimeArray", mainMenu.playerTimeArray);
				}
				// Three stars for beating the target time, two for finishing within 5 seconds of
				// it, one otherwise. The stored rating is set on the first completion and after
				// that only upgraded.
				if ((timePlayed < mainMenu.goldTimeArray[currentHole]))
				{
					curLevelStar = 3;
				}
				else
				{
					if ((timePlayed <= (mainMenu.goldTimeArray[currentHole] + 5f)))
					{
						curLevelStar = 2;
					}
					else
					{
						curLevelStar = 1;
					}
				}
				if ((mainMenu.playerTTStarArray[currentHole] == 0))
				{
					mainMenu.playerTTStarArray[currentHole] = curLevelStar;
					PlayerPrefsX.SetIntArray("playerTTStarArray", mainMenu.playerTTStarArray);
				}
				else
				{
					if ((timePlayed < mainMenu.goldTimeArray[currentHole]))
					{
						if (((mainMenu.playerTTStarArray[currentHole] == 1) || (mainMenu.playerTTStarArray[currentHole] == 2)))
						{
							mainMenu.playerTTStarArray[currentHole] = 3;
							PlayerPrefsX.SetIntArray("playerTTStarArray", mainMenu.playerTTStarArray);
						}
					}
					else
					{
						if ((timePlayed <= (mainMenu.goldTimeArray[currentHole] + 5f)))
						{
							if ((mainMenu.playerTTStarArray[currentHole] == 1))
							{
								mainMenu.playerTTStarArray[currentHole] = 2;
								PlayerPrefsX.SetIntArray("playerTTStarArray", mainMenu.playerTTStarArray);
							}
						}
					}
				}
				curInGameScreen = CUR_INGAME_SCREEN.TT_LEVEL_COMPLETE;
			}
		}
		saveTotalTime();
		// Statistics slots: 6 counts holes in one. Slots 0 to 4 count results from three under par
		// to one over, through shots minus par plus 3. Slot 5 counts anything worse. For example,
		// par 4 with 3 shots increments slot 2.
		if ((shotCount == 1))
		{
			mainMenu.statsDataArray[6] += 1;
			PlayerPrefs.SetInt(mainMenu.statsNamesArray[6], mainMenu.statsDataArray[6]);
		}
		else
		{
			if ((shotCount - levelParArray[currentHole] + 3 > 4))
			{
				mainMenu.statsDataArray[5] += 1;
				PlayerPrefs.SetInt(mainMenu.statsNamesArray[5], mainMenu.statsDataArray[5]);
			}
			else
			{
				if ((shotCount - levelParArray[currentHole] + 3 >= 0))
				{
					mainMenu.statsDataArray[shotCount - levelParArray[currentHole] + 3] += 1;
					PlayerPrefs.SetInt(mainMenu.statsNamesArray[shotCount - levelParArray[currentHole] + 3], mainMenu.statsDataArray[shotCount - levelParArray[currentHole] + 3]);
				}
			}
		}
	}
	public virtual void unlockTermsAchievements()
	{
	}
	/// <summary>
	/// Counts time-trial holes with at least one, two and three stars into local variables.
	/// </summary>
	public virtual void unlockTimedAchievements()
	{
		var onePlusStarLevels = 0;
		var twoPlusStarLevels = 0;
		var threeStarLevels = 0;
		for (i = 0; i < mainMenu.TOTAL_LEVELS; i++)
		{
			if (mainMenu.playerTTStarArray[i] > 0)
			{
				onePlusStarLevels += 1;
			}
			if (mainMenu.playerTTStarArray[i] > 1)
			{
				twoPlusStarLevels += 1;
			}
			if (mainMenu.playerTTStarArray[i] > 2)
			{
				threeStarLevels += 1;
			}
		}
	}
	/// <summary>
	/// Adds whole seconds since the scene loaded to the lifetime total and saves it.
	/// </summary>
	public virtual void saveTotalTime()
	{
		mainMenu.totalTimePlayed += (int)(Mathf.Floor(Time.timeSinceLevelLoad));
		PlayerPrefs.SetInt("totalTimePlayed", mainMenu.totalTimePlayed);
	}
	/// <summary>
	/// Stops physics and scaled time and opens the pause menu. Only pauseGui's resume restores
	/// them.
	/// </summary>
	public virtual void pauseGame()
	{
		Time.timeScale = 0;
		gamePaused = true;
		curInGameScreen = CUR_INGAME_SCREEN.PAUSE_MENU;
	}
	/// <summary>
	/// Lays out the meters and buttons for the current hand mode. Left-hand mode mirrors the meters
	/// to the left edge and moves the pause and tee buttons to the right. The UP_DOWN images are
	/// flipped by negative widths.
	/// </summary>
	public virtual void switchControls()
	{
		if ((mainMenu.handMode == HAND_MODE.Right))
		{
			powerMeter1Rect.x = mainMenu.SCREEN_WIDTH - (60 * mul);
			meter1strikeBtnRect.x = mainMenu.SCREEN_WIDTH - (60 * mul);
			meter2strikeBtnRect.x = mainMenu.SCREEN_WIDTH - (69 * mul);
			meter2bgRect = new Rect(mainMenu.SCREEN_WIDTH - powerMeter2bg.width, mainMenu.SCREEN_HEIGHT - powerMeter2bg.height, powerMeter2bg.width, powerMeter2bg.height);
			meter2powerRect = new Rect(mainMenu.SCREEN_WIDTH - (97 * mul), mainMenu.SCREEN_HEIGHT - (81 * mul), 89 * mul, 81 * mul);
			powerMeter2RotPivot.x = (mainMenu.SCREEN_WIDTH - (36 * mul)) * (Screen.width / nativeWidth);
			powerMeter2rotation = 0;
			powerMeter3Rect.x = mainMenu.SCREEN_WIDTH - (75 * mul);
			powerMeter3StartRect.x = mainMenu.SCREEN_WIDTH - (75 * mul);
			powerMeter3PowerX = mainMenu.SCREEN_WIDTH - (69 * mul);
			pauseBtnRect.x = 0;
			teePosBtnRect.x = 0;
		}
		else
		{
			powerMeter1Rect.x = 0;
			meter1strikeBtnRect.x = 0;
			meter2strikeBtnRect.x = 9 * mul;
			meter2bgRect = new Rect(powerMeter2bg.width, mainMenu.SCREEN_HEIGHT - powerMeter2bg.height, -powerMeter2bg.width, powerMeter2bg.height);
			meter2powerRect = new Rect(97 * mul, mainMenu.SCREEN_HEIGHT - (81 * mul), -89 * mul, 81 * mul);
			powerMeter2RotPivot.x = 36 * mul * (Screen.width / nativeWidth);
			powerMeter2rotation = 0;
			powerMeter3Rect.x = 11 * mul;
			powerMeter3StartRect.x = 10 * mul;
			powerMeter3PowerX = 17 * mul;
			pauseBtnRect.x = mainMenu.SCREEN_WIDTH - (60 * mul);
			teePosBtnRect.x = mainMenu.SCREEN_WIDTH - (60 * mul);
		}
	}
	/// <summary>
	/// Starting power for each mode. SET_POWER keeps a persistent slider starting at half. The
	/// others build power from 0 on every shot.
	/// </summary>
	public virtual void setInitialStrikePower()
	{
		switch(mainMenu.controlMode)
		{
			case CONTROLS.SET_POWER:
			{
				strikePowerVal = 0.5f;
				break;
			}
			case CONTROLS.UP_DOWN:
			{
				strikePowerVal = 0;
				break;
			}
			case CONTROLS.SWING:
			{
				strikePowerVal = 0;
				break;
			}
			case CONTROLS.DRAG:
			{
				strikePowerVal = 0;
				break;
			}
		}
	}
	public virtual void playButtonClickSound()
	{
		if ((mainMenu.soundEnabled))
		{
			GetComponent<AudioSource>().PlayOneShot(mainMenu.buttonClickSound);
		}
	}
	/// <summary>
	/// Plays a one-shot clip when sound is on. Collision clicks scale volume with speed, so a ball
	/// at 70 units per second plays at full volume.
	/// </summary>
	public virtual void playSoundFX(AudioClip sClip)
	{
		if ((mainMenu.soundEnabled))
		{
			if ((sClip == ballColSound))
			{
				GetComponent<AudioSource>().volume = thisRigidbody.velocity.magnitude / 70;
			}
			else
			{
				GetComponent<AudioSource>().volume = 1.0f;
			}
			GetComponent<AudioSource>().PlayOneShot(sClip);
		}
	}
	/// <summary>
	/// Runs as a coroutine so hazards can wait before resetting the ball and hiding the alert. Each
	/// branch matches the trigger by object name or tag.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider collision)
	{
		if ((collision.collider.name == "waterTrigger"))
		{
			// Water: standing is blocked, the splash and banner play, the hazard statistic in slot
			// 7 is counted, and after 1.5 seconds the ball is moved back to the last shot position
			// with collision snapping paused for 0.3 seconds.
			ballRespwaned = false;
			playSoundFX(waterSplashSound);
			showAlert = true;
			alertText = "Water Hazard";
			alertsPosTargetY = alertsPosInY;
			mainMenu.statsDataArray[7] += 1;
			PlayerPrefs.SetInt(mainMenu.statsNamesArray[7], mainMenu.statsDataArray[7]);
			yield return new WaitForSeconds(1.5f);
			disableCol = true;
			thisTransform.position = lastShotPos;
			thisRigidbody.velocity = Vector3.zero;
			// If that shot came from the tee, tee positioning and a straight-ahead aim are
			// restored.
			if (lastShotPos == spawnPoint)
			{
				teeCanPosition = true;
				playerXrotation = 0;
			}
			yield return new WaitForSeconds(0.3f);
			disableCol = false;
			ballRespwaned = true;
			alertsPosTargetY = alertsPosOutY;
		}
		if ((collision.collider.name == "flagLiftTrigger"))
		{
			takeFlagUp = true;
			takeFlagDown = false;
		}
		if ((collision.collider.name == "holeStopTrigger"))
		{
			// Near the cup, speeds between 5 and 50 lose their horizontal part and keep falling.
			// Faster balls pass through unchanged.
			if ((thisRigidbody.velocity.magnitude > 5))
			{
				if ((thisRigidbody.velocity.magnitude < 50))
				{
					thisRigidbody.velocity = new Vector3(0, thisRigidbody.velocity.y, 0);
				}
			}
		}
		if ((collision.collider.name == "holeTrigger") && !(enteredHoleTrigger))
		{
			holeTriggerEvent();
		}
		// Door switch: opens the matching door, removes its light, disables the trigger so it
		// fires once, and hides the banner after 1.8 seconds.
		if ((collision.collider.tag == "doorTriggerTag")) 
		{
			showAlert = true;
			alertText = "Door Opened";
			alertsPosTargetY = alertsPosInY;
			if ((levelDoorCount == 1))
			{
				doorToOpen[0].animation.Play("doorOpen");
				Destroy(doorSwitchLightObj[0]);
			}
			else
			{
				// With several doors, the trigger's name past its eleventh character is parsed as
				// a 1-based door number.
				doorToOpen[System.Convert.ToInt32(collision.collider.name.Substring(11, collision.collider.name.Length - 11)) - 1].animation.Play("doorOpen");
				Destroy(doorSwitchLightObj[System.Convert.ToInt32(collision.collider.name.Substring(11, collision.collider.name.Length - 11)) - 1]);
			}
			playSoundFX(doorTriggerSound);
			collision.collider.gameObject.SetActive(false);
			yield return new WaitForSeconds(1.8f);
			alertsPosTargetY = alertsPosOutY;
		}
		// Out of bounds: returns the ball at once, without the water delay, counts statistic slot
		// 8, and keeps the banner up for about 1.8 seconds.
		if ((collision.collider.name == "outTrigger"))
		{
			showAlert = true;
			alertText = "Out of Bounds";
			alertsPosTargetY = alertsPosInY;
			playSoundFX(outOfBoundsSound);
			disableCol = true;
			thisTransform.position = lastShotPos;
			thisRigidbody.velocity = Vector3.zero;
			if (lastShotPos == spawnPoint)
			{
				teeCanPosition = true;
				playerXrotation = 0;
			}
			mainMenu.statsDataArray[8] += 1;
			PlayerPrefs.SetInt(mainMenu.statsNamesArray[8], mainMenu.statsDataArray[8]);
			yield return new WaitForSeconds(0.3f);
			disableCol = false;
			yield return new WaitForSeconds(1.5f);
			alertsPosTargetY = alertsPosOutY;
		}
	}
	/// <summary>
	/// Leaving the flag zone starts lowering the flag and cancels any rise.
	/// </summary>
	public virtual void OnTriggerExit(Collider collision)
	{
		if ((collision.collider.name == "flagLiftTrigger"))
		{
			takeFlagDown = true;
			takeFlagUp = false;
		}
	}
	/// <summary>
	/// Plays the bump sound for walls tagged parSideTag when the ball's velocity is less than 80
	/// degrees from the first contact normal.
	/// </summary>
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.tag == "parSideTag" && !(Vector3.Angle(thisRigidbody.velocity, collision.contacts[0].normal) >= 80))
		{
			playSoundFX(ballColSound);
		}
	}
	/// <summary>
	/// When the application is resumed, with paused false, while the HUD is showing, the game opens
	/// the pause menu.
	/// </summary>
	public virtual void OnApplicationPause(bool paused)
	{
		if (!(paused))
		{
			if (curInGameScreen == CUR_INGAME_SCREEN.HUD)
			{
				pauseGame();
			}
		}
	}
}
