/*
 * Checks, by material name, what the skin option calls put on the skin mesh's slots, when that
 * mesh is enabled, and what the background buttons do. Tests set the card's static fields or the
 * loop's settings first and then call through the host. Where a card field is changed,
 * initialize_skins runs before the change calls.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Skins, the skin mesh's visibility, and the background buttons.
public class SkinTests : SceneTest {
    [Fact]
    public void another_skin_puts_its_body_head_and_eyes_materials_in_the_three_slots() {
        // Option 1 at index 1 fills body, head and eyes with the light materials.
        run("call change_skin_option_1 true 1");
        Assert.Equal(new[] { "mat_adam_body_light", "mat_adam_head_light", "mat_adam_eyes_light" }, slots);
    }

    [Fact]
    public void the_eyes_reuse_the_heads_material_where_the_card_names_the_same_one() {
        // At index 5 the eyes slot holds the very same material object as the head, not a second
        // copy with the same name.
        run("call change_skin_option_1 true 5");
        Assert.Equal(new[] { "mat_adam_body_metallic", "mat_adam_head_metallic", "mat_adam_head_metallic" }, slots);
        Assert.Same(Host.skin.materials[1], Host.skin.materials[2]);
    }

    [Fact]
    public void option_1_without_a_special_case_falls_back_for_an_index_the_card_lacks() {
        // With the special case at 0, index 2 gives the tanned body, and index 9, which the card
        // lacks, falls back to mannequin.
        ModelCard.skin_option_1_special_case = 0;
        run("call initialize_skins", "call change_skin_option_1 true 2");
        Assert.Equal("mat_adam_body_tanned", Host.skin.sharedMaterial.name);
        run("call change_skin_option_1 true 9");
        Assert.Equal("mat_adam_body_mannequin", Host.skin.sharedMaterial.name);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    public void options_2_and_3_step_to_the_next_skin_wrap_take_a_set_value_and_fall_back(int option) {
        // The card names a material by path, and the loaded material's name is the last segment of
        // that path.
        string[] names = { "Materials_Models/mat_adam_body_light", "Materials_Models/mat_adam_body_gold" };
        SkinnedMeshRenderer mesh = new GameObject("mesh_" + option).AddComponent<SkinnedMeshRenderer>();
        if (option == 2) {
            ModelCard.uses_skin_option_2 = true;
            ModelCard.skin_option_2_material = names;
            // A new mesh is made the option's body part, so the test reads its material directly.
            body.skin_option_2_bodypart = mesh.gameObject;
        }
        else {
            ModelCard.uses_skin_option_3 = true;
            ModelCard.skin_option_3_material = names;
            body.skin_option_3_bodypart = mesh.gameObject;
        }
        string change = "call change_skin_option_" + option;

        // With false the index steps on from the start value: the first step lands on gold at
        // index 1, the next wraps to light at 0, true 1 sets gold, and true 5 lies past the two
        // entries and falls back to mannequin.
        run("call initialize_skins", change + " false 0");
        Assert.Equal("mat_adam_body_gold", mesh.sharedMaterial.name);
        run(change + " false 0");
        Assert.Equal("mat_adam_body_light", mesh.sharedMaterial.name);
        run(change + " true 1");
        Assert.Equal("mat_adam_body_gold", mesh.sharedMaterial.name);
        run(change + " true 5");
        Assert.Equal("mat_adam_body_mannequin", mesh.sharedMaterial.name);
    }

    [Fact]
    public void the_skin_mesh_shows_while_editing_or_taking_a_screenshot_only() {
        // Outside edit mode the skin mesh is switched off.
        run("set model_edit_mode false", "call enable_or_disable_model_renderer");
        Assert.False(Host.skin.enabled);
        // While a screenshot is being taken it is switched on even outside edit mode.
        run("set taking_a_screenshot true", "call enable_or_disable_model_renderer");
        Assert.True(Host.skin.enabled);
    }

    [Fact]
    public void a_background_button_shows_its_picture_and_a_skybox_button_hides_it() {
        // A background button both sets the picture's sprite and enables it.
        run("press btn_background_select_spotlight");
        Assert.Equal("img_background_spotlight", Host.background.sprite.name);
        Assert.True(Host.background.enabled);

        // A skybox button sets the skybox material and hides the background picture.
        run("press btn_background_select_sky_sand");
        Assert.Equal("skybox_basic_sand", RenderSettings.skybox.name);
        Assert.False(Host.background.enabled);
    }

    [Fact]
    public void a_button_without_btn_background_select_in_its_name_gets_no_listener() {
        // The button is built by hand and its Start is sent as a message, so the only thing that
        // differs from a real background button is its name.
        GameObject other = new GameObject("btn_other");
        other.AddComponent<Button>();
        other.AddComponent<BackgroundButtons>();
        other.SendMessage("Start");
        run("press btn_other");
        // Pressing it leaves the background sprite unset, so no listener was added.
        Assert.Null(Host.background.sprite);
    }
}
