using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game loop. Its Start is the program's start. The scene fills the object fields as the
/// Inspector would.
/// </summary>
public class A_Game_Loop : MonoBehaviour {
    public static A_Game_Loop persistant;

    public BodyMove body_move;
    public Text selection_info_text;
    public Image background_image;

    public int current_game_state;
    public bool model_edit_mode;
    public bool taking_a_screenshot;
    public bool color_change_menu_open;
    public bool background_color_menu_is_open;
    public int show_joints_state;
    public bool lever_joint_active;
    public int limb_selected_to_adjust; // 1 while a limb is picked for adjusting, 0 once it is let go

    public bool tutorial_is_on;
    public int tutorial_state;
    public int tutorial_int_progress;
    public float tutorial_float_progress;

    public int current_skin_option_1, current_skin_option_2, current_skin_option_3;
    public float animation_frame;
    public int animation_current_clip;

    private void Awake() {
        // Singleton, only one, persistant.
        if (!persistant) {
            persistant = this;
        } else {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);
    }

    // The card fills in the figure, which is then placed, bound, skinned and shown for editing.
    void Start() {
        Game.current = new Game();
        zMaleCard.persistant.get_main_menu_info();
        zMaleCard.persistant.load_model_default_info(0);
        zMaleCard.persistant.load_animations_skins_backgrounds_and_labels(0);

        body_move.transform.position = ModelCard.starting_position;
        body_move.transform.rotation = ModelCard.starting_rotation;
        Camera.main.transform.position = ModelCard.default_camera_position;
        Camera.main.transform.rotation = ModelCard.default_camera_rotation;
        Camera.main.fieldOfView = ModelCard.default_camera_fov;

        body_move.set_all_bone_references();
        body_move.initialize_skins();
        body_move.change_skin_option_1(true, ModelCard.default_skin_option_1);
        body_move.set_origin(body_move.body_part[ModelCard.body_origin_index]);

        current_game_state = 1;
        model_edit_mode = true;
        body_move.MarkSelectedLimb();
        body_move.enable_or_disable_model_renderer();
    }

    public void user_selected_to_adjust(int selected) {
        limb_selected_to_adjust = selected;
    }

    // The two flags are the caller's; the scene's selection info Text shows every message.
    public void set_selection_info_message(string message, bool show, bool highlight) {
        selection_info_text.text = message;
    }
}
