/*
 * Drives picking through the host's pick, touch and click lines and reads back the body's
 * selection fields, the loop's adjust flag and info text, the tutorial counter, and how many joint
 * markers are showing. Each test starts from the fresh scene the base class builds, where nothing
 * is selected, so a pick that is refused leaves the selection at Unselected.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Picking and letting go of joints, and the joint markers.
public class PickTests : SceneTest {
    /// <summary>
    /// Expected marker colours, compared with exact Color equality: yellow at half alpha for the
    /// picked joint, blue at alpha 0.2 for every other shown marker.
    /// </summary>
    static readonly Color yellow = new Color(1, 1, 0, 0.5f), blue = new Color(0, 0, 1, 0.2f);
    /// <summary>
    /// A joint's marker is the renderer on its collider object, so marker("Head") reads the one on
    /// Bip01 HeadCollider.
    /// </summary>
    static Renderer marker(string bone_name) => collider(bone_name).gameObject.GetComponent<Renderer>();
    /// <summary>
    /// A marker counts as shown by its renderer's enabled flag, not by whether its object exists.
    /// </summary>
    static int markers_shown => GameObject.FindGameObjectsWithTag("mark").Count(m => m.GetComponent<Renderer>().enabled);

    [Fact]
    public void a_click_picks_a_joint_and_a_second_click_lets_it_go() {
        // Picking the left hand collider selects the joint the card names Left Wrist, at index 21,
        // and raises the adjust flag to 1.
        run("pick Bip01 L HandCollider");
        Assert.Equal("Bip01 L HandCollider", body.SelectedLimb);
        Assert.Equal("Left Wrist", body.limbName);
        Assert.Equal(21, body.selected_limb_index);
        Assert.Equal("Selected: Left Wrist", loop.selection_info_text.text);
        Assert.Equal(1, loop.limb_selected_to_adjust);

        // Picking the joint that is already selected lets it go rather than selecting it again.
        run("pick Bip01 L HandCollider");
        Assert.Equal("Unselected", body.SelectedLimb);
        Assert.Equal(0, loop.limb_selected_to_adjust);
    }

    [Fact]
    public void a_touch_picks_a_joint_on_the_iphone() {
        // Projects the head bone into screen coordinates so the touch lands on it; the platform
        // check shows touch input runs as the iPhone player.
        run("touch " + screen_point(bone("Head").position));
        Assert.Equal(RuntimePlatform.IPhonePlayer, Application.platform);
        Assert.Equal("Head", body.limbName);
        Assert.Equal(1, loop.limb_selected_to_adjust);
    }

    [Theory]
    [InlineData("color_change_menu_open true")]
    [InlineData("background_color_menu_is_open true")]
    [InlineData("current_game_state 2")]
    public void nothing_is_picked_while_a_color_menu_is_open_or_outside_state_1(string setting) {
        // Any one of these settings on its own is enough to refuse the pick.
        run("set " + setting, "pick Bip01 HeadCollider");
        Assert.Equal("Unselected", body.SelectedLimb);
        Assert.Equal(0, loop.limb_selected_to_adjust);
    }

    [Fact]
    public void a_click_that_misses_changes_nothing() {
        // A click at screen point 5, 5 hits no joint, so the earlier pick stays.
        run("pick Bip01 HeadCollider", "click 5 5");
        Assert.Equal("Bip01 HeadCollider", body.SelectedLimb);
        Assert.Equal(1, loop.limb_selected_to_adjust);
    }

    [Fact]
    public void tutorial_step_8_counts_new_picks_only() {
        // The second head pick lets the head go and adds nothing, so head then neck give 2; once
        // the step is 9 a pick no longer counts.
        run("set tutorial_is_on true", "set tutorial_state 8", "pick Bip01 HeadCollider", "pick Bip01 HeadCollider", "pick Bip01 NeckCollider");
        Assert.Equal(2, loop.tutorial_int_progress);
        run("set tutorial_state 9", "pick Bip01 HeadCollider");
        Assert.Equal(2, loop.tutorial_int_progress);
    }

    [Fact]
    public void the_markers_follow_show_joints_state_and_edit_mode() {
        run("pick Bip01 HeadCollider");
        Assert.Equal(1, markers_shown);
        Assert.Equal(yellow, marker("Head").material.color);

        // Changing the setting does not refresh the markers, so MarkSelectedLimb is called; all 56
        // then show, the picked one yellow and the rest blue.
        run("set show_joints_state 1", "call MarkSelectedLimb");
        Assert.Equal(56, markers_shown);
        Assert.Equal(yellow, marker("Head").material.color);
        Assert.Equal(blue, marker("Neck").material.color);

        run("set show_joints_state 2", "call MarkSelectedLimb");
        Assert.Equal(0, markers_shown);

        // Outside edit mode no marker shows, whatever show_joints_state says.
        run("set show_joints_state 1", "set model_edit_mode false", "call MarkSelectedLimb");
        Assert.Equal(0, markers_shown);
    }

    [Fact]
    public void deselect_and_hiding_for_a_screenshot_hide_the_markers() {
        // Deselecting clears the selection and hides the picked joint's marker with it.
        run("pick Bip01 HeadCollider", "call deselect");
        Assert.Equal("Unselected", body.SelectedLimb);
        Assert.Equal(0, markers_shown);

        run("set show_joints_state 1", "call MarkSelectedLimb");
        Assert.Equal(56, markers_shown);
        // Hiding for a screenshot turns off all 56 markers even while show_joints_state is 1.
        run("call hide_joints_for_screenshot");
        Assert.Equal(0, markers_shown);
    }
}
