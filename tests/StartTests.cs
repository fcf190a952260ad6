/*
 * Checks the state that A_Game_Loop's Start leaves behind, and calls zMaleCard's loaders directly
 * to read what they write into ModelCard's static fields. Some tests first null or zero those
 * fields, so a passing assert shows that the loader wrote them. The last test covers the card
 * object keeping a single instance.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start and the card.
public class StartTests : SceneTest {
    [Fact]
    public void start_binds_all_56_bones_places_the_figure_and_puts_on_the_default_skin() {
        // The bones and colliders are bound in the card's order, so an index means the same joint
        // in body_part, body_collider and the card's tables.
        Assert.Equal(56, Game.current.model.number_of_bones);
        Assert.Equal(ModelCard.body_bones, body.body_part.Select(b => b.name));
        Assert.Equal(ModelCard.body_colliders, body.body_collider.Select(c => c.name));
        // The default skin has body and head in black and white, with mannequin eyes.
        Assert.Equal(new[] { "mat_adam_body_blackandwhite", "mat_adam_head_blackandwhite", "mat_adam_eyes_mannequin" }, slots);
        Assert.True(Host.skin.enabled);
        same_position(ModelCard.starting_position, body.transform.position);
        same_position(ModelCard.default_camera_position, Camera.main.transform.position);
        Assert.Equal(ModelCard.default_camera_fov, Camera.main.fieldOfView);
        // Start leaves the game in state 1, where picking is allowed.
        Assert.Equal(1, loop.current_game_state);
    }

    [Fact]
    public void the_main_menu_info_comes_from_the_card() {
        // The fields are cleared first, so NotEmpty and the count of 1 prove that the call filled
        // them.
        ModelCard.app_title = ModelCard.app_description = ModelCard.choose_model_screen_title = null;
        ModelCard.number_of_models = 0;
        zMaleCard.persistant.get_main_menu_info();
        Assert.Equal(1, ModelCard.brand_name);
        Assert.NotEmpty(ModelCard.app_title);
        Assert.NotEmpty(ModelCard.app_description);
        Assert.NotEmpty(ModelCard.choose_model_screen_title);
        Assert.Equal(1, ModelCard.number_of_models);
        Assert.True(ModelCard.contains_in_app_purchases);
    }

    [Fact]
    public void model_0_gets_its_defaults_and_joint_table_and_another_id_the_generic_defaults() {
        // Model 0 gets its own camera, skin and origin values, along with the full per-joint
        // table.
        zMaleCard.persistant.load_model_default_info(0);
        Assert.Equal(26.7f, ModelCard.default_camera_fov);
        Assert.Equal(4, ModelCard.default_skin_option_1);
        Assert.Equal(3, ModelCard.skin_option_1_special_case);
        Assert.Equal(2, ModelCard.body_origin_index);
        Assert.Equal("Bip01 Spine1", ModelCard.body_bones[2]);
        Assert.Equal("Bip01 R Finger42Collider", ModelCard.body_colliders[55]);
        Assert.Equal("Left Ankle", ModelCard.body_part_name[12]);
        // Joint 12 is the same ankle whose spin in PoseTests turns about its collider's up and
        // whose roll turns about its right.
        Assert.Equal(new[] { 1, 2, 0, -1 }, new[] { ModelCard.body_part_adjusting_axis[12], ModelCard.body_part_default_rotation_axis[12], ModelCard.body_part_rolling_axis[12], ModelCard.body_part_lever_axis[12] });

        // Any other id gets a different set of defaults, with skin option 1 turned off.
        zMaleCard.persistant.load_model_default_info(1);
        Assert.Equal(29.73f, ModelCard.default_camera_fov);
        Assert.False(ModelCard.uses_skin_option_1);
        Assert.Equal(23, ModelCard.default_background);
    }

    [Fact]
    public void model_0_loads_animations_labels_skins_and_backgrounds_and_another_id_none() {
        // Start has already loaded model 0's clips; 107 clips give buttons 0 to 106 and none
        // beyond.
        Assert.Equal(107, ModelCard.number_of_clips);
        Assert.Equal("S_Hurray", ModelCard.animation_name[0]);
        Assert.Equal("Cheer", GameObject.Find("lbl_anim_0").GetComponent<Text>().text);
        Assert.Equal("S_Dying_B", ModelCard.animation_name[106]);
        Assert.NotNull(GameObject.Find("btn_anim_106"));
        Assert.Null(GameObject.Find("btn_anim_107"));
        Assert.Null(GameObject.Find("btn_anim_109"));
        Assert.Equal(8, ModelCard.skin_option_1_special_case_material_1.Length);
        Assert.Equal(3, ModelCard.background_material_name.Length);

        // With these fields cleared, loading id 1 leaves them null, so that id writes no
        // animations, skins or backgrounds.
        ModelCard.animation_name = ModelCard.skin_option_1_material = ModelCard.background_sprite_name = null;
        zMaleCard.persistant.load_animations_skins_backgrounds_and_labels(1);
        Assert.Null(ModelCard.animation_name);
        Assert.Null(ModelCard.skin_option_1_material);
        Assert.Null(ModelCard.background_sprite_name);
    }

    [Fact]
    public void a_second_card_object_is_destroyed() {
        zMaleCard first = zMaleCard.persistant;
        GameObject second = new GameObject("card 2");
        second.AddComponent<zMaleCard>();
        Assert.Same(first, zMaleCard.persistant);
        // The second card is destroyed during AddComponent, so the engine object reads as false
        // and can no longer be found by name.
        Assert.False((bool)second);
        Assert.Null(GameObject.Find("card 2"));
    }
}
