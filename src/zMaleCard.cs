/*
 * Fills the static fields of ModelCard with the data for one male mannequin model. That data
 * covers the app title and menu text, the start pose and camera, skin material paths, floor and
 * background names, 107 animation clips with their button labels, and 56 bones with their axis
 * numbers. A singleton set in Awake keeps one instance across scene loads. The public loaders
 * branch on model_id, and only id 0 has its own data. Two instance counters, animation_index and
 * body_part_index, are shared between a list method and its per-entry helper; each is reset to 0
 * before its list and advanced once per entry, so the order of the calls fixes every index.
 */
using UnityEngine;
using UnityEngine.UI;

public class zMaleCard : MonoBehaviour 
{
	/// <summary>
	/// Holds the first instance that runs Awake. Unity's Object bool conversion treats both null
	/// and a destroyed object as false, so the check in Awake also passes again once the kept
	/// instance has been destroyed.
	/// </summary>
	public static zMaleCard persistant;
	
	// -------------------------------------
	// ---------- Set up IAP ID. -----------
	// -------------------------------------
	public const string iap_full_version = "com.mivomex.malemannequin.fullversion";
	// -------------------------------------
	
	
	private void Awake ()
	{
		// Singleton, only one, persistant.
		if (!persistant) 
		{
			// Only the first instance reaches this branch, so persistant keeps pointing at it for
			// the rest of the run.
			persistant = this;
			
		}  else{
			// Any later copy, such as one placed in a scene that is loaded again, removes its own
			// GameObject so that persistant stays the only instance.
			Destroy(gameObject);	
		}
		
		// Runs in both branches; for a duplicate it comes after Destroy, which Unity applies at
		// the end of the frame, so the duplicate still goes away.
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	/// <summary>
	/// animation_index is the running animation slot, shared between the loader and
	/// set_animation_name_and_label_name.
	/// </summary>
	public int animation_index;
	
	/// <summary>
	/// Writes the menu-level fields only and touches no model data, so it can run before any
	/// model_id is chosen.
	/// </summary>
	public void get_main_menu_info()
	{
		ModelCard.platform_type = 0;
		ModelCard.brand_name = 1; // 0-app_title = "Male Model 3D"; // 1-app_title = "Male Mannequin";
		ModelCard.contains_in_app_purchases = true;
		
		// brand_name is set to 1 two lines above, so only the second block runs and the title
		// becomes "Male Mannequin"; changing that one assignment to 0 selects the other title and
		// description pair.
		if (ModelCard.brand_name == 0) 
		{
			ModelCard.app_title = "Male Model 3D";
			ModelCard.app_description = "Draw a 3D Male Model in any Pose!";
		}
		
		if (ModelCard.brand_name == 1) 
		{
			ModelCard.app_title = "Male Mannequin";
			ModelCard.app_description = "Adjustable 3D Male Model for Drawing.";
		}

		// The loaders below only fill data for model_id 0, which matches this count of one model.
		ModelCard.number_of_models = 1;
		ModelCard.choose_model_screen_title = "Choose a Human!";
	
	}
	
	// ------------------------------
	// Load the model.
	// ------------------------------
	public int body_part_index;
	/// <summary>
	/// For id 0 it fills the camera, pose, skin, platform and light defaults and then builds the
	/// bone table. Any other id goes to load_default_values, which leaves the bone arrays and
	/// number_of_free_animations as they were before the call.
	/// </summary>
	public void load_model_default_info(int model_id)
	{
		if (model_id == 0) 
		{
			ModelCard.model_name = "Male Mannequin";

			// Quaternion.Euler takes degrees, so -180 on the Y axis turns the model half a turn to
			// face the other way.
			ModelCard.starting_position = new Vector3(0.0f, 0.07f, 0.0f);
			ModelCard.starting_rotation = Quaternion.Euler(new Vector3(0.0f, -180.0f, 0.0f));

			ModelCard.default_camera_position = new Vector3(-3.14f, 1.95f, -6.05f);
			ModelCard.default_camera_rotation = Quaternion.Euler(new Vector3(3.5f, 27.7f, 0.0f));
			ModelCard.default_camera_fov = 26.7f;

			ModelCard.uses_skin_option_1 = true;
			ModelCard.skin_option_1_special_case = 3;
			ModelCard.name_of_skin_option_1_options = "Skin";
			// Read as a slot in the 8-entry arrays built by load_skin_options_of_human_male, 4 is
			// the blackandwhite body, head and eyes set.
			ModelCard.default_skin_option_1 = 4;

			ModelCard.uses_skin_option_2 = false;
			ModelCard.uses_skin_option_3 = false;

			// backgrounds and floors
			ModelCard.uses_platform_options = true;
			ModelCard.default_platform = 2;
			ModelCard.default_background = 2;

			// lighting
			ModelCard.default_light_0_intensity = 0.81f;
			// Of the four lights, only light 0 gets a non-zero default for this model.
			ModelCard.default_light_1_intensity = 0.0f;
			ModelCard.default_light_2_intensity = 0.0f;
			ModelCard.default_light_3_intensity = 0.0f;

			// In the list written by load_button_names_and_animations_of_human_male, the first
			// five slots are 00 to 04, Cheer through Talk 2.
			ModelCard.number_of_free_animations = 5;

			// Called last, so the bone table is written after the camera and skin defaults; it
			// resets body_part_index itself.
			set_body_part_names_and_order_of_human_male();
		}
		else load_default_values();
	}
	
	/// <summary>
	/// Runs the animation, skin and background loaders in that order. The animation step needs
	/// A_Game_Loop.persistant to be set and every lbl_anim_0 to lbl_anim_106 label to be active in
	/// the scene, or it throws partway through. For ids other than 0, nothing is written and the
	/// arrays keep any earlier contents.
	/// </summary>
	public void load_animations_skins_backgrounds_and_labels(int model_id)
	{	
		if (model_id == 0) 
		{
			load_button_names_and_animations_of_human_male ();
			load_skin_options_of_human_male();
			load_background_and_platform_options_of_humans ();
		}
	}
	
	/// <summary>
	/// Builds three parallel 8-slot arrays: body, head and eyes. They are indexed alike, so one
	/// skin choice picks the same slot in each, and slot 7 is mat_silhouette in all three.
	/// </summary>
	public static void load_skin_options_of_human_male()
	{	
		// Each array is replaced by a new one on every call rather than refilled, so anything
		// still holding the old array keeps the old paths.
		ModelCard.skin_option_1_material = new string[8];
		ModelCard.skin_option_1_material[0] = "Materials_Models/mat_adam_body_mannequin";
		ModelCard.skin_option_1_material[1] = "Materials_Models/mat_adam_body_light";
		ModelCard.skin_option_1_material[2] = "Materials_Models/mat_adam_body_tanned";
		ModelCard.skin_option_1_material[3] = "Materials_Models/mat_adam_body_black";
		ModelCard.skin_option_1_material[4] = "Materials_Models/mat_adam_body_blackandwhite";
		ModelCard.skin_option_1_material[5] = "Materials_Models/mat_adam_body_metallic";
		ModelCard.skin_option_1_material[6] = "Materials_Models/mat_adam_body_gold";
		ModelCard.skin_option_1_material[7] = "Materials_Models/mat_silhouette";	
		
		ModelCard.skin_option_1_special_case_material_0 = new string[8];
		ModelCard.skin_option_1_special_case_material_0[0] = "Materials_Models/mat_adam_head_mannequin";
		ModelCard.skin_option_1_special_case_material_0[1] = "Materials_Models/mat_adam_head_light";
		ModelCard.skin_option_1_special_case_material_0[2] = "Materials_Models/mat_adam_head_tanned";
		ModelCard.skin_option_1_special_case_material_0[3] = "Materials_Models/mat_adam_head_black";
		ModelCard.skin_option_1_special_case_material_0[4] = "Materials_Models/mat_adam_head_blackandwhite";
		ModelCard.skin_option_1_special_case_material_0[5] = "Materials_Models/mat_adam_head_metallic";
		ModelCard.skin_option_1_special_case_material_0[6] = "Materials_Models/mat_adam_head_gold";
		ModelCard.skin_option_1_special_case_material_0[7] = "Materials_Models/mat_silhouette";
		ModelCard.skin_option_1_special_case_material_1 = new string[8];
		ModelCard.skin_option_1_special_case_material_1[0] = "Materials_Models/mat_adam_eyes_mannequin";
		ModelCard.skin_option_1_special_case_material_1[1] = "Materials_Models/mat_adam_eyes_light";
		ModelCard.skin_option_1_special_case_material_1[2] = "Materials_Models/mat_adam_eyes_light";
		ModelCard.skin_option_1_special_case_material_1[3] = "Materials_Models/mat_adam_eyes_black";
		ModelCard.skin_option_1_special_case_material_1[4] = "Materials_Models/mat_adam_eyes_mannequin";
		ModelCard.skin_option_1_special_case_material_1[5] = "Materials_Models/mat_adam_head_metallic";
		ModelCard.skin_option_1_special_case_material_1[6] = "Materials_Models/mat_adam_head_gold";
		ModelCard.skin_option_1_special_case_material_1[7] = "Materials_Models/mat_silhouette";
	}	
	
	// ------------------------------
	public static void load_background_and_platform_options_of_humans()
	{
		//platforms ... 8...	
		ModelCard.platform_material_name = new string[8];
		// Unlike the skin paths, these names carry no Materials_Models/ prefix.
		ModelCard.platform_material_name[0] = "mat_floor_grass";
		ModelCard.platform_material_name[1] = "mat_floor_dirt";
		ModelCard.platform_material_name[2] = "mat_floor_hardwood";
		ModelCard.platform_material_name[3] = "mat_floor_tile";
		ModelCard.platform_material_name[4] = "mat_floor_outdoor_tile";
		ModelCard.platform_material_name[5] = "mat_floor_crackedearth";
		ModelCard.platform_material_name[6] = "mat_floor_stonyground";
		ModelCard.platform_material_name[7] = "mat_floor_roots";
		
		//backgrounds ... 2...	
		ModelCard.background_sprite_name = new string[2];
		ModelCard.background_sprite_name[0] = "img_background_space";
		ModelCard.background_sprite_name[1] = "img_background_spotlight";
		
		//backgrounds skybox ... 3...
		ModelCard.background_material_name = new string[3];
		ModelCard.background_material_name[0] ="skybox_basic_blue";
		ModelCard.background_material_name[1] ="skybox_basic_grass";
		ModelCard.background_material_name[2] ="skybox_basic_sand";
	}
    
	// ---------------
	
	private void load_button_names_and_animations_of_human_male()
	{
		// The array length, number_of_clips and the count of calls below must all stay at 107.
		// Adding a clip means raising both numbers, or the 108th write throws
		// IndexOutOfRangeException.
		ModelCard.animation_name = new string[107];
		ModelCard.number_of_clips = 107;
		// Resets playback to clip 0 on the shared game loop. A null A_Game_Loop.persistant makes
		// this throw before any names are written.
		A_Game_Loop.persistant.animation_frame = 0.031f;
		A_Game_Loop.persistant.animation_current_clip = 0;

		// animation_index is reset so that the entries are written from slot 0; each call's trailing comment
		// gives its index.
		animation_index = 0;

		// ----- Start of Animations.
		
		set_animation_name_and_label_name ("S_Hurray", "Cheer"); // 00
		set_animation_name_and_label_name ("S_Greeting", "Wave"); // 01
		set_animation_name_and_label_name ("S_Kiss", "Blow Kiss"); // 02
		set_animation_name_and_label_name ("S_Talking_A", "Talk 1"); // 03
		set_animation_name_and_label_name ("S_Talking_B", "Talk 2"); // 04
		set_animation_name_and_label_name ("S_salute_A", "Salute 1"); // 05
		set_animation_name_and_label_name ("S_salute_B", "Salute 2"); // 06
		set_animation_name_and_label_name ("S_Bowing", "Bow"); // 07
		set_animation_name_and_label_name ("S_Explanation", "Explain"); // 08
		set_animation_name_and_label_name ("S_yawn", "Yawn"); // 09
		set_animation_name_and_label_name ("S_Reject", "Reject"); // 10
		set_animation_name_and_label_name ("S_anger", "Anger"); // 11
		set_animation_name_and_label_name ("M_Combat_general_mode", "Fight Ready"); // 12
		set_animation_name_and_label_name ("S_Say_No", "Say No"); // 13
		set_animation_name_and_label_name ("S_Thinking", "Thinking"); // 14
		set_animation_name_and_label_name ("S_Shrugs", "Shrug"); // 15
		set_animation_name_and_label_name ("S_warning", "Warn"); // 16
		set_animation_name_and_label_name ("S_waving", "Dismiss"); // 17
		set_animation_name_and_label_name ("S_arm_kick_right", "Punch"); // 18
		set_animation_name_and_label_name ("S_Prayer", "Pray 1"); // 19
		set_animation_name_and_label_name ("S_Pray_A", "Pray 2"); // 20
		set_animation_name_and_label_name ("S_Desperation", "Desperation"); // 21
		set_animation_name_and_label_name ("S_Disappoined", "Disappointed"); // 22
		set_animation_name_and_label_name ("S_boring", "Bored"); // 23
		set_animation_name_and_label_name ("M_walk", "Walk"); // 24
		set_animation_name_and_label_name ("RM_walk_turn_left_90", "Walk Left"); // 25
		set_animation_name_and_label_name ("RM_walk_turn_right_90", "Walk Right"); // 26
		set_animation_name_and_label_name ("M_Strife_left", "Walk Strafe Left"); // 27
		set_animation_name_and_label_name ("M_Strife_right", "Walk Strafe Right"); // 28
		set_animation_name_and_label_name ("M_Walking_back_A", "Walk Back 1"); // 29
		set_animation_name_and_label_name ("M_Walking_back_B", "Walk Back 2"); // 30
		set_animation_name_and_label_name ("M_Walking_With_Tourch", "Walk with Torch"); // 31
		set_animation_name_and_label_name ("M_Run", "Run"); // 32
		set_animation_name_and_label_name ("RM_Run_Turn_Left_90", "Run Turn Left"); // 33
		set_animation_name_and_label_name ("RM_Run_Turn_Right_90", "Run Turn Right"); // 34
		set_animation_name_and_label_name ("M_strafe_run_left", "Run Strafe Left"); // 35
		set_animation_name_and_label_name ("M_strafe_run_right", "Run Strafe Right"); // 36
		set_animation_name_and_label_name ("S_IDLE", "Stand Idle"); // 37
		set_animation_name_and_label_name ("S_IDLE_A", "Cross Arms"); // 38
		set_animation_name_and_label_name ("S_IDLE_B", "Hands on Hip"); // 39
		set_animation_name_and_label_name ("S_IDLE_C", "Stand Guard"); // 40
		set_animation_name_and_label_name ("S_IDLE_D", "Hands Together"); // 41
		set_animation_name_and_label_name ("S_Turn_Left_90t", "Turn Left"); // 42
		set_animation_name_and_label_name ("S_Turn_Right_90t", "Turn Right"); // 43
		set_animation_name_and_label_name ("S_Looking_around", "Look Around"); // 44
		set_animation_name_and_label_name ("S_pointing_A", "Pointing"); // 45
		set_animation_name_and_label_name ("S_Eating", "Eat"); // 46
		set_animation_name_and_label_name ("S_Drinking", "Drink"); // 47
		set_animation_name_and_label_name ("S_Jump_standing", "Standing Jump"); // 48
		set_animation_name_and_label_name ("M_Jump_Walking", "Walking Jump"); // 49
		set_animation_name_and_label_name ("M_Dodge_Jump_Right_2X", "Dodge Right"); // 50
		set_animation_name_and_label_name ("M_Dodge_Jump_Left_2X", "Dodge Left"); // 51
		set_animation_name_and_label_name ("M_Backflip", "Backflip"); // 52
		set_animation_name_and_label_name ("M_Jump_down", "Jump Down"); // 53
		set_animation_name_and_label_name ("M_Jump_runing_a", "Running Jump 1"); // 54
		set_animation_name_and_label_name ("M_Run_Jump", "Running Jump 2"); // 55
		set_animation_name_and_label_name ("M_Jumping-jack", "Jumping Jack"); // 56
		set_animation_name_and_label_name ("S_push_up_01", "Push Ups"); // 57
		set_animation_name_and_label_name ("M_Push_Object", "Push Object"); // 58
		set_animation_name_and_label_name ("S_Digging_A", "Swing Axe"); // 59
		set_animation_name_and_label_name ("S_Digging_B", "Shoveling"); // 60
		set_animation_name_and_label_name ("S_From_Idle_To_Crouch", "Crouch Down"); // 61
		set_animation_name_and_label_name ("S_Crouching", "Crouch"); // 62
		set_animation_name_and_label_name ("M_Sneaking", "Sneak"); // 63
		set_animation_name_and_label_name ("M_Crawling", "Crawl"); // 64
		set_animation_name_and_label_name ("M_passing_under_obstacles", "Run Under Obstacle"); // 65
		set_animation_name_and_label_name ("M_Roll_forward", "Roll Forward"); // 66
		set_animation_name_and_label_name ("M_Roll_left", "Roll Left"); // 67
		set_animation_name_and_label_name ("M_Roll_right", "Roll Right"); // 68
		set_animation_name_and_label_name ("M_Roll_back", "Roll Back"); // 69
		set_animation_name_and_label_name ("M_Climbing_wall", "Climb Wall"); // 70
		set_animation_name_and_label_name ("M_Climbing_abyss_idle", "Climb Hang"); // 71
		set_animation_name_and_label_name ("M_Climbing_abyss_left", "Climb Left"); // 72
		set_animation_name_and_label_name ("M_Climbing_abyss_right", "Climb Right"); // 73
		set_animation_name_and_label_name ("M_Climbing_ladder_down", "Climb Ladder Down"); // 74
		set_animation_name_and_label_name ("M_Climbing_ladder_up", "Climb Ladder Up"); // 75
		set_animation_name_and_label_name ("RM_Climbing_Leader_Finish", "Climb Finish"); // 76
		set_animation_name_and_label_name ("M_Climbing_rope", "Climb Rope"); // 77
		set_animation_name_and_label_name ("M_falling_down", "Fall"); // 78
		set_animation_name_and_label_name ("M_fly_forward", "Fly"); // 79
		set_animation_name_and_label_name ("M_fly_left", "Fly Left"); // 80
		set_animation_name_and_label_name ("M_fly_right", "Fly Right"); // 81
		set_animation_name_and_label_name ("M_Swimming_Crawl", "Swim"); // 82
		set_animation_name_and_label_name ("M_Swiming_OnPlace", "Swim Idle"); // 83
		set_animation_name_and_label_name ("M_Swiming_Left", "Swim Left"); // 84
		set_animation_name_and_label_name ("M_Swiming_right", "Swim Right"); // 85
		set_animation_name_and_label_name ("M_Swiming_Back", "Swim Back"); // 86
		set_animation_name_and_label_name ("M_Swiming_Breaststroke", "Swim Breaststroke"); // 87
		set_animation_name_and_label_name ("S_Use_object", "Pick Item"); // 88
		set_animation_name_and_label_name ("S_making_item", "Using Item"); // 89
		set_animation_name_and_label_name ("S_Panhandle", "Recieve Item"); // 90
		set_animation_name_and_label_name ("S_Tracking", "Looking for Item"); // 91
		set_animation_name_and_label_name ("S_Pick_object", "Pick up Item"); // 92
		set_animation_name_and_label_name ("S_Throwing", "Throw Item"); // 93
		set_animation_name_and_label_name ("S_sit_down", "Sit Down"); // 94
		set_animation_name_and_label_name ("S_Sitting", "Sit"); // 95
		set_animation_name_and_label_name ("S_Sitting_Talking_A", "Sit and Talk"); // 96
		set_animation_name_and_label_name ("S_Stretching", "Stretch"); // 97
		set_animation_name_and_label_name ("S_Going_asleep", "Go to Sleep"); // 98
		set_animation_name_and_label_name ("S_Sleeping", "Sleeping"); // 99
		set_animation_name_and_label_name ("S_Waking_up", "Wake Up"); // 100
		set_animation_name_and_label_name ("S_Hit_from_front", "Pushed"); // 101
		set_animation_name_and_label_name ("S_Hit_from_left", "Pushed Left"); // 102
		set_animation_name_and_label_name ("S_Hit_from_right", "Pushed Right"); // 103
		set_animation_name_and_label_name ("S_Hit_from_back", "Pushed Forward"); // 104
		set_animation_name_and_label_name ("S_Dying_A", "Death 1"); // 105
		// The last of the 107 entries, slot 106. After this call animation_index is 107, and that
		// is the value handed to disable_the_rest_of_buttons_starting_with, so the start point for
		// that call moves automatically when the list grows or shrinks.
		set_animation_name_and_label_name ("S_Dying_B", "Death 2"); // 106	

		// ----- End of Animations.
		
		ModelCard.disable_the_rest_of_buttons_starting_with(animation_index);

	}

	
	/// <summary>
	/// animation_index is both the slot in animation_name and the suffix of the label object, so the 0th clip
	/// goes to "lbl_anim_0". GameObject.Find only returns active objects and gives null when
	/// nothing matches, so a missing or inactive label throws here.
	/// </summary>
	private void set_animation_name_and_label_name(string code_name, string label_name)
	{
		// The name is stored before the label lookup. If the lookup throws, this slot is already
		// filled but animation_index has not advanced.
		ModelCard.animation_name[animation_index] = code_name;
		GameObject.Find("lbl_anim_" + animation_index).GetComponent<Text>().text = label_name;
		// Incrementing last keeps the slot written above and the label suffix the same number for
		// each call.
		animation_index++;
	}	

	/// <summary>
	/// Writes one joint at body_part_index in each per-bone array and then advances it, so the order of
	/// calls sets each joint's index. The collider name is the bone name plus "Collider", for
	/// example "Bip01 Pelvis" becomes "Bip01 PelvisCollider".
	/// </summary>
	private void set_body_part_info(string code_name, string label_name, int aligned_axis, int horizontal_axis, int rolling_axis, int lever_axis){
		// Every per-bone array is indexed by the same body_part_index, so the name, bone, collider
		// and the four axis values of one joint all sit at one position.
		ModelCard.body_part_name[body_part_index] = label_name;
		ModelCard.body_bones[body_part_index] = code_name;		
		ModelCard.body_colliders[body_part_index] = code_name + "Collider";
		// The four axis numbers are stored exactly as passed, with -1 kept as it is. Nothing in
		// this class checks their range.
		ModelCard.body_part_adjusting_axis[body_part_index] = aligned_axis;
		ModelCard.body_part_default_rotation_axis[body_part_index] = horizontal_axis;
		ModelCard.body_part_rolling_axis[body_part_index] = rolling_axis;
		ModelCard.body_part_lever_axis[body_part_index] = lever_axis;
		// Each array must already have room for index 55 when the 56 calls run, or the write
		// throws.
		body_part_index++;
	}

	/// <summary>
	/// Fills joints 0 to 55 in call order. Pelvis is 0, Lower Back is 1 and Mid Back is 2, then
	/// come head and face, left leg, right leg, left arm with hand and right arm with hand. The
	/// count of calls equals the 56 passed to ModelCard.number_of_bones. Moving a call changes the
	/// index of every joint after it.
	/// </summary>
	private void set_body_part_names_and_order_of_human_male() 
	{
		
		// 56 Bones. Bounding Collider Boxes Included!
		ModelCard.number_of_bones (56);
		// Set before the list and set again after Lower Back, to the same value 2 as long as the
		// list keeps its current order.
		ModelCard.body_origin_index = 2;	
		
		// Without this reset, loading the model a second time would start writing at 56 and run
		// off the end of the arrays.
		body_part_index = 0;
		
		set_body_part_info("Bip01 Pelvis", "Pelvis", 0, 2, 1, -1);
		
		set_body_part_info("Bip01 Spine", "Lower Back", 0, 2, 1, -1);
		
		// body_part_index is 2 here after Pelvis and Lower Back, so this gives the same value as the assignment
		// above and points at Mid Back. Inserting a joint before this line moves the origin with
		// it.
		ModelCard.body_origin_index = body_part_index;
		
		set_body_part_info("Bip01 Spine1", "Mid Back", 0, 2, 1, -1);
		
		set_body_part_info("Bip01 Neck", "Neck", 0, 2, 1, -1);
		
		set_body_part_info("Bip01 Head", "Head", 0, 2, 1, -1);
		
		// From the Jaw on, several rows pass 2 as the lever axis instead of -1. Among them are the
		// jaw, the eyelids, the knees, the toes, the elbows and each finger segment.
		set_body_part_info("Bip01 zJaw", "Jaw", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 zeye_left", "Left Eyelid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 zeye_right", "Right Eyelid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 zz_eye_left_lookAt", "Left Eye", 0, 2, 1, -1);
		
		// The bone name is used verbatim, so the collider name stored for this row is "Bip01
		// zz_eye_right_lookACollider". Both names have to match the model's objects exactly.
		set_body_part_info("Bip01 zz_eye_right_lookA", "Right Eye", 0, 2, 1, -1);
		
		
		set_body_part_info("Bip01 L Thigh", "Left Hip", 0, 2, 1, -1);
		
		set_body_part_info("Bip01 L Calf", "Left Knee", 0, 2, 1, 2);
		
		// The ankle rows order their first three axes 1, 2, 0 rather than the 0, 2, 1 used by most
		// joints.
		set_body_part_info("Bip01 L Foot", "Left Ankle", 1, 2, 0, -1);
		
		set_body_part_info("Bip01 L Toe0", "Left Toes", 0, 2, 1, 2);
		
		
		set_body_part_info("Bip01 R Thigh", "Right Hip", 0, 2, 1, -1);
		
		set_body_part_info("Bip01 R Calf", "Right Knee", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Foot", "Right Ankle", 1, 2, 0, -1);
		
		set_body_part_info("Bip01 R Toe0", "Right Toes", 0, 2, 1, 2);
		
		
		// The clavicle rows use 1, 0, 2, the only rows other than the ankles whose first three
		// axes differ from 0, 2, 1.
		set_body_part_info("Bip01 L Clavicle", "Left Clavicle", 1, 0, 2, -1);
		
		set_body_part_info("Bip01 L UpperArm", "Left Shoulder", 0, 2, 1, -1);
		
		set_body_part_info("Bip01 L Forearm", "Left Elbow", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Hand", "Left Wrist", 0, 2, 1, -1);
		
		set_body_part_info("Bip01 L Finger0", "Thumb Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger01", "Thumb Mid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger02", "Thumb Tip", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger1", "Index Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger11", "Index Mid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger12", "Index Tip", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger2", "Middle Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger21", "Middle Mid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger22", "Middle Tip", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger3", "Ring Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger31", "Ring Mid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger32", "Ring Tip", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger4", "Small Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger41", "Small Mid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 L Finger42", "Small Tip", 0, 2, 1, 2);
		
		
		set_body_part_info("Bip01 R Clavicle", "Right Clavicle", 1, 0, 2, -1);
		
		set_body_part_info("Bip01 R UpperArm", "Right Shoulder", 0, 2, 1, -1);
		
		set_body_part_info("Bip01 R Forearm", "Right Elbow", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Hand", "Right Wrist", 0, 2, 1, -1);
		
		// Right-hand fingers reuse the left-hand labels, so body_part_name is not unique. Only the
		// bone and collider names tell the two sides apart.
		set_body_part_info("Bip01 R Finger0", "Thumb Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger01", "Thumb Mid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger02", "Thumb Tip", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger1", "Index Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger11", "Index Mid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger12", "Index Tip", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger2", "Middle Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger21", "Middle Mid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger22", "Middle Tip", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger3", "Ring Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger31", "Ring Mid", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger32", "Ring Tip", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger4", "Small Knuckle", 0, 2, 1, 2);
		
		set_body_part_info("Bip01 R Finger41", "Small Mid", 0, 2, 1, 2);
		
		// Index 55, the last slot; afterwards body_part_index is 56.
		set_body_part_info("Bip01 R Finger42", "Small Tip", 0, 2, 1, 2);
	}

	/// <summary>
	/// The fallback for any model_id other than 0. It turns all three skin options off and gives
	/// lights 0 and 1 non-zero defaults. It writes no bone, animation or material arrays, so a
	/// non-zero id leaves those as a previous load set them.
	/// </summary>
	private void load_default_values()
	{
		ModelCard.model_name = "New Model";

		ModelCard.starting_position = new Vector3(0.0f, 0.03f, 0.0f);
		ModelCard.starting_rotation = Quaternion.Euler(new Vector3(0.0f, -180.0f, 0.0f));

		ModelCard.default_camera_position = new Vector3(-3.49f, 1.04f, -5.01f);
		ModelCard.default_camera_rotation = Quaternion.Euler(new Vector3(-1.32f, 39.67f, 0.0f));
		ModelCard.default_camera_fov = 29.73f;

		ModelCard.uses_skin_option_1 = false;
		ModelCard.name_of_skin_option_1_options = "Skin";
		ModelCard.default_skin_option_1 = 0;	
		
		ModelCard.uses_skin_option_2 = false;
		ModelCard.name_of_skin_option_2_options = "Skin";
		ModelCard.default_skin_option_2 = 0;
		
		ModelCard.uses_skin_option_3 = false;
		ModelCard.name_of_skin_option_3_options = "Skin";
		// Holds a default slot even though uses_skin_option_3 is false just above, so the value
		// only matters if that flag is turned on.
		ModelCard.default_skin_option_3 = 3;
	
		// backgrounds and floors
		ModelCard.uses_platform_options = true;		
		// Platform options stay enabled in the fallback, so the platform and background defaults
		// below still apply to a model with no other data.
		ModelCard.default_platform = 1;
		ModelCard.default_background = 23;
		
		// lighting		
		ModelCard.default_light_0_intensity = 1.0f;
		ModelCard.default_light_1_intensity = 0.87f;
		ModelCard.default_light_2_intensity = 0.0f;
		ModelCard.default_light_3_intensity = 0.0f;


	}

}
