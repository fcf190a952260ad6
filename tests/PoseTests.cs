/*
 * Checks the pose-changing calls by taking bone transforms before and after each call and
 * comparing them with the base class's helpers. A rotation counts as matching when the bone's
 * right and up vectors agree within 1e-3, and a position when it lies within 1e-3. The expected
 * turn axes are read from the joint collider objects or the camera. The value at which each axis
 * is read matters, because the call itself may move that axis.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Bending, spinning and rolling a limb, turning the figure, the camera pivot, and poses.
public class PoseTests : SceneTest {
    /// <summary>
    /// Builds a fresh snapshot in body_part order on every read, so an array held in a local stays
    /// fixed while later calls move the bones.
    /// </summary>
    static Quaternion[] rotations => body.body_part.Select(b => b.transform.rotation).ToArray();
    static Vector3[] positions => body.body_part.Select(b => b.transform.position).ToArray();

    [Fact]
    public void a_bend_turns_the_picked_bone_and_its_children_and_no_other_bone() {
        Quaternion[] before = rotations;
        run("pick Bip01 L ForearmCollider", "call change_limb_xy 0 20 true");
        // The left forearm is joint 20; the left hand and fingers, 21 to 36, hang from it.
        for (int i = 0; i < 56; i++) {
            // A bone counts as turned when its right vector moves by more than 0.1, which a 20
            // degree bend easily exceeds.
            bool turned = (before[i] * Vector3.right - body.body_part[i].transform.right).magnitude > 0.1f;
            // Only the forearm and the bones below it, indexes 20 to 36, may turn.
            Assert.True(turned == (i >= 20 && i <= 36), "joint " + i);
        }
    }

    [Fact]
    public void a_press_with_the_adjusting_axis_facing_away_from_the_camera_bends_the_other_way() {
        Transform forearm = bone("L Forearm");
        run("pick Bip01 L ForearmCollider");
        Quaternion before = forearm.rotation;
        run("call change_limb_xy 0 20 true");
        // From the starting camera, the press turns the forearm by -20 degrees about purpleAxis,
        // read after the call.
        same_rotation(Quaternion.AngleAxis(-20, body.purpleAxis) * before, forearm.rotation);

        // From the other side the axis faces the camera.
        Camera.main.transform.RotateAround(forearm.position, Vector3.up, 180);
        // Once the camera has swung 180 degrees around the forearm, the same press turns it by +20
        // degrees.
        before = forearm.rotation;
        run("call change_limb_xy 0 20 true");
        same_rotation(Quaternion.AngleAxis(20, body.purpleAxis) * before, forearm.rotation);
    }

    [Fact]
    public void the_cards_default_axis_is_used_where_the_adjusting_axis_is_parallel_to_the_camera_up() {
        Transform marker = collider("L Forearm");
        // Rotating by -90 degrees about forward maps up onto right, so the camera's up lies along
        // the collider's right.
        Camera.main.transform.rotation = marker.rotation * Quaternion.AngleAxis(-90, Vector3.forward);
        Vector3 default_axis = marker.forward;
        Quaternion before = bone("L Forearm").rotation;
        run("pick Bip01 L ForearmCollider", "call change_limb_xy 0 20 true");
        // In that case purpleAxis must equal the collider's forward, captured before the call.
        same_position(default_axis, body.purpleAxis);
        // This only checks that the bone turned, not by how much.
        Assert.True((before * Vector3.right - bone("L Forearm").right).magnitude > 0.1f);
    }

    [Fact]
    public void lever_mode_turns_about_the_lever_axis_by_minus_y() {
        Transform forearm = bone("L Forearm");
        Vector3 lever_axis = collider("L Forearm").forward;
        Quaternion before = forearm.rotation;
        // The x of 15 plays no part in the expected turn: only y = 10 enters, negated, about the
        // collider's forward.
        run("pick Bip01 L ForearmCollider", "set lever_joint_active true", "call change_limb_xy 15 10 false");
        same_rotation(Quaternion.AngleAxis(-10, lever_axis) * before, forearm.rotation);
    }

    [Fact]
    public void spin_and_roll_turn_about_the_cards_adjusting_and_rolling_axes() {
        // The ankle's adjusting axis is its collider's up and its rolling axis the collider's right.
        Transform foot = bone("L Foot"), marker = collider("L Foot");
        run("pick Bip01 L FootCollider");
        Quaternion before = foot.rotation;
        Vector3 up = marker.up;
        // The spin turns the foot by +25 degrees about the collider's up, read before the call.
        run("call change_limb_rotation 25");
        same_rotation(Quaternion.AngleAxis(25, up) * before, foot.rotation);

        before = foot.rotation;
        Vector3 right = marker.right;
        run("call change_limb_roll 25");
        // The roll turns it by +25 degrees about the collider's right, read again after the spin
        // has moved it.
        same_rotation(Quaternion.AngleAxis(25, right) * before, foot.rotation);
    }

    [Fact]
    public void tutorial_steps_9_10_30_and_32_add_up_the_drag() {
        // In step 9 a press drag of 3, -4 adds 3 + 4 = 7.
        run("pick Bip01 L ForearmCollider", "set tutorial_is_on true", "set tutorial_state 9", "call change_limb_xy 3 -4 true");
        Assert.Equal(7, loop.tutorial_float_progress, 3);
        // In step 32 the same drag with false adds only the 4 from y, so 7 becomes 11.
        run("set tutorial_state 32", "call change_limb_xy 3 -4 false");
        Assert.Equal(11, loop.tutorial_float_progress, 3);
        // The spin adds the size of -5, giving 16; the roll in step 30 adds 2, giving 18, and in
        // step 8 it adds nothing.
        run("set tutorial_state 10", "call change_limb_rotation -5");
        Assert.Equal(16, loop.tutorial_float_progress, 3);
        run("set tutorial_state 30", "call change_limb_roll 2");
        Assert.Equal(18, loop.tutorial_float_progress, 3);
        run("set tutorial_state 8", "call change_limb_roll 2");
        Assert.Equal(18, loop.tutorial_float_progress, 3);
    }

    [Theory]
    [InlineData("change_body_rotation 40")]
    [InlineData("change_body_roll 40")]
    [InlineData("change_body_xy 40 0 true")]
    public void a_whole_figure_turn_moves_every_bone_around_the_origin(string change) {
        // The origin is the mid back, whose adjusting axis is its collider's right and rolling axis its up;
        // a sideways drag turns about the camera's up.
        Vector3 origin = bone("Spine1").position;
        Vector3 axis = change.StartsWith("change_body_rotation") ? collider("Spine1").right
            : change.StartsWith("change_body_roll") ? collider("Spine1").up : Camera.main.transform.up;
        Vector3[] before = positions;
        run("call " + change);
        // Every bone should move as if turned 40 degrees about the chosen axis through the mid
        // back, so the origin bone itself stays put.
        Quaternion turn = Quaternion.AngleAxis(40, axis);
        for (int i = 0; i < 56; i++) {
            same_position(origin + turn * (before[i] - origin), body.body_part[i].transform.position);
        }
    }

    [Fact]
    public void the_camera_pivots_on_the_picked_bone() {
        run("pick Bip01 R CalfCollider");
        // run_line returns the call's result as text beginning "returned: ", and the vector is
        // compared as text against the calf bone's position.
        Assert.StartsWith("returned: " + bone("R Calf").position, Host.run_line("call get_camera_rotate_around"));
    }

    [Fact]
    public void a_pose_saved_changed_and_loaded_comes_back() {
        // The save records the pose after the bend, and the snapshots are taken at the same
        // moment.
        run("pick Bip01 L ForearmCollider", "call change_limb_xy 5 20 true", "save");
        Quaternion[] saved_rotations = rotations;
        Vector3[] saved_positions = positions;
        // A roll, a pick of another joint and a spin all change the pose before the load.
        run("call change_limb_roll 30", "pick Bip01 SpineCollider", "call change_limb_rotation 45", "load");
        // The load has to restore the rotation and position of all 56 bones, not just the joints
        // changed last.
        for (int i = 0; i < 56; i++) {
            same_rotation(saved_rotations[i], body.body_part[i].transform.rotation);
            same_position(saved_positions[i], body.body_part[i].transform.position);
        }
    }
}
