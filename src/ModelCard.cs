using UnityEngine;

/// <summary>
/// The static data of the loaded figure: its card (zMaleCard) writes it and BodyMove reads it.
/// </summary>
public class ModelCard {

    // main menu
    public static int platform_type;
    public static int brand_name;
    public static bool contains_in_app_purchases;
    public static string app_title;
    public static string app_description;
    public static int number_of_models;
    public static string choose_model_screen_title;

    // model defaults
    public static string model_name;
    public static Vector3 starting_position;
    public static Quaternion starting_rotation;
    public static Vector3 default_camera_position;
    public static Quaternion default_camera_rotation;
    public static float default_camera_fov;
    public static float default_light_0_intensity, default_light_1_intensity, default_light_2_intensity, default_light_3_intensity;
    public static int number_of_free_animations;

    // skins
    public static bool uses_skin_option_1, uses_skin_option_2, uses_skin_option_3;
    public static int skin_option_1_special_case;
    public static string name_of_skin_option_1_options, name_of_skin_option_2_options, name_of_skin_option_3_options;
    public static int default_skin_option_1, default_skin_option_2, default_skin_option_3;
    public static string[] skin_option_1_material;
    public static string[] skin_option_1_special_case_material_0;
    public static string[] skin_option_1_special_case_material_1;
    public static string[] skin_option_2_material;
    public static string[] skin_option_3_material;

    // backgrounds and floors
    public static bool uses_platform_options;
    public static int default_platform;
    public static int default_background;
    public static string[] platform_material_name;
    public static string[] background_sprite_name;
    public static string[] background_material_name;

    // animations
    public static string[] animation_name;
    public static int number_of_clips;

    // joints, one entry each in every per-joint array
    public static int body_origin_index;
    public static string[] body_part_name;
    public static string[] body_bones;
    public static string[] body_colliders;
    public static int[] body_part_adjusting_axis;
    public static int[] body_part_default_rotation_axis;
    public static int[] body_part_rolling_axis;
    public static int[] body_part_lever_axis;

    /// <summary>
    /// Sizes the per-joint arrays for count joints and keeps the count in the open game's model,
    /// where BodyMove reads it.
    /// </summary>
    public static void number_of_bones(int count) {
        body_part_name = new string[count];
        body_bones = new string[count];
        body_colliders = new string[count];
        body_part_adjusting_axis = new int[count];
        body_part_default_rotation_axis = new int[count];
        body_part_rolling_axis = new int[count];
        body_part_lever_axis = new int[count];
        Game.current.model.number_of_bones = count;
    }

    /// <summary>
    /// The index of the joint whose collider bears this name.
    /// </summary>
    public static int get_selected_body_part(string collider_name) {
        return System.Array.IndexOf(body_colliders, collider_name);
    }

    /// <summary>
    /// Hides the spare animation buttons from slot first on, for as long as there are any; each
    /// button's label lbl_anim_N is its child.
    /// </summary>
    public static void disable_the_rest_of_buttons_starting_with(int first) {
        GameObject label = GameObject.Find("lbl_anim_" + first);
        while (label != null) {
            label.transform.parent.gameObject.SetActive(false);
            first++;
            label = GameObject.Find("lbl_anim_" + first);
        }
    }
}
