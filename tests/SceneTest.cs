using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the card keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program afresh: the host's scene, then A_Game_Loop's Start. Input goes in as
/// the host's lines.
/// </summary>
public abstract class SceneTest {
    protected SceneTest() {
        Host.build_scene();
        Host.start();
    }

    protected static BodyMove body => Host.body_move;
    protected static A_Game_Loop loop => A_Game_Loop.persistant;
    protected static Transform bone(string name) => GameObject.Find("Bip01 " + name).transform;
    protected static Transform collider(string name) => GameObject.Find("Bip01 " + name + "Collider").transform;
    protected static string[] slots => Host.skin.materials.Select(m => m == null ? null : m.name).ToArray();

    protected static void run(params string[] lines) {
        foreach (string line in lines) {
            Host.run_line(line);
        }
    }

    protected static string screen_point(Vector3 world) {
        Vector3 point = Camera.main.WorldToScreenPoint(world);
        return string.Format(CultureInfo.InvariantCulture, "{0} {1}", point.x, point.y);
    }

    protected static void same_position(Vector3 expected, Vector3 actual) {
        Assert.True((expected - actual).magnitude < 1e-3f, expected + " but was " + actual);
    }

    protected static void same_rotation(Quaternion expected, Quaternion actual) {
        same_position(expected * Vector3.right, actual * Vector3.right);
        same_position(expected * Vector3.up, actual * Vector3.up);
    }
}
