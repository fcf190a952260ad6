/*
 * Reads events from standard input and drives a scripted scene through them, one frame per event.
 * build_scene first clears the scene, then lays out the camera, the text and picture, the button
 * rows, the figure with its mirrored rig of bones and markers, the card and the game loop. Call
 * start after build_scene and before any run_line, because Start fills the card data and binds the
 * joints that run_line and the reports read. The static fields hold the one scene and the one save
 * slot that every command shares.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host plays the engine's and the scene's part: it lays out what the scene holds, runs Awake,
/// Start and a frame of Update for each line of input, and tells what the scene then shows.
/// </summary>
public static class Host {
    /// <summary>
    /// Set by build_scene and read by every command and report, so these are null until a scene is
    /// built.
    /// </summary>
    public static BodyMove body_move;
    public static SkinnedMeshRenderer skin;
    public static Image background;
    /// <summary>
    /// Only these objects get Start and Update, in the order they were added; the camera and the
    /// animation buttons get neither.
    /// </summary>
    static readonly List<GameObject> scripted = new List<GameObject>();
    /// <summary>
    /// Null until the first save, so a load before any save passes null to load_all_bone_rotations.
    /// </summary>
    static float[,] save_slot;

    // bone;parent;x;y in metres in the figure's frame, every joint in one plane facing the camera.
    // Each L row stands for its R twin too, mirrored across x = 0.
    const string rig = @"Pelvis;;0;1
Spine;Pelvis;0;1.1
Spine1;Spine;0;1.3
Neck;Spine1;0;1.5
Head;Neck;0;1.62
zJaw;Head;0;1.55
zeye_left;Head;0.05;1.74
zeye_right;Head;-0.05;1.74
zz_eye_left_lookAt;Head;0.05;1.67
zz_eye_right_lookA;Head;-0.05;1.67
L Thigh;Pelvis;0.1;0.93
L Calf;L Thigh;0.1;0.5
L Foot;L Calf;0.1;0.1
L Toe0;L Foot;0.17;0.03
L Clavicle;Neck;0.08;1.42
L UpperArm;L Clavicle;0.2;1.45
L Forearm;L UpperArm;0.45;1.45
L Hand;L Forearm;0.7;1.45
L Finger0;L Hand;0.74;1.53
L Finger01;L Finger0;0.78;1.59
L Finger02;L Finger01;0.82;1.65
L Finger1;L Hand;0.79;1.5
L Finger11;L Finger1;0.85;1.5
L Finger12;L Finger11;0.91;1.5
L Finger2;L Hand;0.79;1.45
L Finger21;L Finger2;0.85;1.45
L Finger22;L Finger21;0.91;1.45
L Finger3;L Hand;0.79;1.4
L Finger31;L Finger3;0.85;1.4
L Finger32;L Finger31;0.91;1.4
L Finger4;L Hand;0.79;1.35
L Finger41;L Finger4;0.85;1.35
L Finger42;L Finger41;0.91;1.35";

    static void Main() {
        build_scene();
        start();
        Console.WriteLine(start_report());
        string line;
        while ((line = Console.ReadLine()) != null) {
            try {
                // An exception inside the event skips that line's frame and report; the next line
                // still runs.
                Console.WriteLine(run_line(line));
            }
            catch (Exception e) {
                // Reflection calls wrap the thrown exception in a TargetInvocationException, so
                // the inner message is printed when there is one.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    public static void build_scene() {
        // Destroyed objects count as false, so the new game loop's Awake takes the singleton slot
        // again when the scene is rebuilt.
        GameObject.unload_scene();
        scripted.Clear();
        RenderSettings.skybox = null;

        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        Text selection_info = new GameObject("txt_selection_info").AddComponent<Text>();
        background = new GameObject("img_background").AddComponent<Image>();

        // More animation buttons than the card has clips, each labelled by its child.
        for (int i = 0; i < 110; i++) {
            GameObject button = new GameObject("btn_anim_" + i);
            button.AddComponent<Button>();
            GameObject label = new GameObject("lbl_anim_" + i);
            label.AddComponent<Text>();
            label.transform.SetParent(button.transform);
        }

        // One button per background: type 0 shows a picture, type 1 sets a skybox.
        string[] backgrounds = { "space", "spotlight", "sky_blue", "sky_grass", "sky_sand" };
        for (int i = 0; i < backgrounds.Length; i++) {
            GameObject button = new GameObject("btn_background_select_" + backgrounds[i]);
            button.AddComponent<Button>();
            BackgroundButtons background_button = button.AddComponent<BackgroundButtons>();
            // Pictures come first, then skyboxes: space is type 0 index 0 and spotlight is 0 and
            // 1; sky_blue is type 1 index 0 and sky_sand is 1 and 2.
            background_button.background_type = i < 2 ? 0 : 1;
            background_button.background_index = i < 2 ? i : i - 2;
            scripted.Add(button);
        }

        GameObject figure = new GameObject("figure");
        body_move = figure.AddComponent<BodyMove>();
        scripted.Add(figure);
        GameObject mesh = new GameObject("mesh_body");
        mesh.transform.SetParent(figure.transform);
        skin = mesh.AddComponent<SkinnedMeshRenderer>();
        // All three slots start empty, and the reports print none for each slot until a skin is
        // applied.
        skin.materials = new Material[3]; // body, head, eyes
        body_move.skin_option_1_bodypart = mesh;
        // Resources.Load gives null when no matching asset file exists, so this default can be
        // null.
        body_move.default_material = Resources.Load("Materials_Models/mat_adam_body_mannequin", typeof(Material)) as Material;

        // Trim drops any carriage return left by the split. Every parent row comes before its
        // children, because add_bone finds the parent by name and that name must already exist.
        foreach (string row in rig.Split('\n')) {
            string[] bone = row.Trim().Split(';');
            add_bone(bone[0], bone[1], number(bone[2]), number(bone[3]), figure.transform);
            if (bone[0].StartsWith("L ")) {
                // The R twin follows right after its L row, with the parent renamed and x negated,
                // so L Hand at (0.7, 1.45) yields R Hand at (-0.7, 1.45). A parent without the L
                // prefix, such as Neck for the clavicles, is left as is.
                add_bone(bone[0].Replace("L ", "R "), bone[1].Replace("L ", "R "), -number(bone[2]), number(bone[3]), figure.transform);
            }
        }

        GameObject card = new GameObject("card");
        card.AddComponent<zMaleCard>();
        scripted.Add(card);
        GameObject game_loop = new GameObject("game_loop");
        A_Game_Loop loop = game_loop.AddComponent<A_Game_Loop>();
        loop.body_move = body_move;
        loop.selection_info_text = selection_info;
        loop.background_image = background;
        scripted.Add(game_loop);
    }

    // A bone with its marker child: a small sphere collider on layer 8, tagged mark, with its own material.
    static void add_bone(string name, string parent, float x, float y, Transform figure) {
        GameObject bone = new GameObject("Bip01 " + name);
        bone.transform.position = new Vector3(x, y, 0);
        // Only Pelvis has an empty parent. The position is set before SetParent, which keeps the
        // world place, so the rig values are world coordinates taken while the figure sits at the
        // origin.
        bone.transform.SetParent(parent == "" ? figure : GameObject.Find("Bip01 " + parent).transform);
        // The marker's name is the bone's plus Collider, for example Bip01 L HandCollider; the
        // pick and report lines look markers up by this name.
        GameObject marker = new GameObject(bone.name + "Collider") { layer = 8, tag = "mark" };
        marker.transform.SetParent(bone.transform);
        marker.transform.localPosition = Vector3.zero;
        // Each marker gets its own material, so the report can read one marker's colour apart from
        // the others.
        marker.AddComponent<Renderer>().materials = new[] { new Material() };
        marker.AddComponent<SphereCollider>().radius = 0.02f;
    }

    public static void start() {
        // Awake has already run inside AddComponent.
        scripted.ForEach(g => g.SendMessage("Start"));
    }

    static void frame() {
        scripted.ForEach(g => g.SendMessage("Update"));
        // The press and any touches end with the frame, so each event is seen by exactly one
        // Update.
        Input.end_frame();
    }

    /// <summary>
    /// One line of input is one host event, followed by a frame:
    /// click X Y, touch X Y (a press or touch at that screen point), pick COLLIDER (a click on that
    /// joint's marker), call METHOD ARGS (a public BodyMove method), set FIELD VALUE (a public
    /// A_Game_Loop field), save, load (a pose, in one save slot), press BUTTON (a button's onClick).
    /// </summary>
    public static string run_line(string line) {
        // Repeated spaces collapse. A blank line leaves no first word and falls through to unknown
        // line. rest keeps multi-word object names whole.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        string returned = "";
        switch (words.FirstOrDefault()) {
            case "click":
                click(new Vector3(number(words[1]), number(words[2]), 0));
                break;
            case "touch":
                // touch and click set different platforms, so each event reaches the input path
                // that code picks by Application.platform.
                Application.platform = RuntimePlatform.IPhonePlayer;
                Input.begin_touch(new Vector2(number(words[1]), number(words[2])));
                break;
            case "pick":
                // Aims at the marker's centre by turning its world position into a screen point. A
                // name that is not found or is inactive throws.
                click(Camera.main.WorldToScreenPoint(GameObject.Find(rest).transform.position));
                break;
            case "call":
                MethodInfo method = typeof(BodyMove).GetMethod(words[1]);
                // Each parameter takes the word two places after its index, so call
                // change_skin_option_1 true 2 passes (true, 2). Too few words throw and extra
                // words are ignored. An unknown method name throws.
                object[] arguments = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 2], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                object result = method.Invoke(body_move, arguments);
                // A void method gives null, so it prints nothing extra.
                returned = result == null ? "" : "returned: " + result + "\n";
                break;
            case "set":
                FieldInfo field = typeof(A_Game_Loop).GetField(words[1]);
                // Sets the field on the singleton loop, for example set tutorial_is_on true.
                field.SetValue(A_Game_Loop.persistant, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
                break;
            case "save":
                Vector3[] pose = body_move.save_bone_rotations();
                // The pose is copied into an n by 3 float array, the form that
                // load_all_bone_rotations takes.
                save_slot = new float[pose.Length, 3];
                for (int i = 0; i < pose.Length; i++) {
                    save_slot[i, 0] = pose[i].x;
                    save_slot[i, 1] = pose[i].y;
                    save_slot[i, 2] = pose[i].z;
                }
                break;
            case "load":
                body_move.load_all_bone_rotations(save_slot);
                break;
            case "press":
                GameObject.Find(rest).GetComponent<Button>().onClick.Invoke();
                break;
            default:
                return "unknown line: " + line;
        }
        // Every recognised command, including set, save and load, is followed by one Update frame
        // before the report.
        frame();
        return returned + report();
    }

    static void click(Vector3 at) {
        Application.platform = RuntimePlatform.WindowsEditor;
        Input.press_mouse(at);
    }

    /// <summary>
    /// The invariant culture makes 0.5 parse the same under any locale.
    /// </summary>
    static float number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static string materials(Renderer renderer) =>
        string.Join(", ", renderer.materials.Select(m => m == null ? "none" : m.name)) + (renderer.enabled ? " (shown)" : " (hidden)");

    public static string start_report() {
        // Compares the joints BodyMove bound with the count the card gave
        // ModelCard.number_of_bones.
        return "app: " + ModelCard.app_title + " | model: " + ModelCard.model_name
            + " | joints bound: " + body_move.body_part.Count(b => b != null) + " of " + Game.current.model.number_of_bones
            + " | animations: " + ModelCard.number_of_clips + "\nskin: " + materials(skin);
    }

    public static string report() {
        A_Game_Loop loop = A_Game_Loop.persistant;
        string picked = "picked: " + body_move.SelectedLimb;
        // Unselected is the value that means no joint is picked; otherwise SelectedLimb is a
        // marker's name, whose renderer and colour are read.
        if (body_move.SelectedLimb != "Unselected") {
            Renderer marker = GameObject.Find(body_move.SelectedLimb).GetComponent<Renderer>();
            picked += " (" + body_move.limbName + ", #" + body_move.selected_limb_index + ")"
                + " | marker: " + (marker.enabled ? "shown " + marker.material.color : "hidden")
                + " | rotation: " + body_move.body_part[body_move.selected_limb_index].transform.eulerAngles;
        }
        return picked + " | message: " + loop.selection_info_text.text
            + "\ntutorial: step " + loop.tutorial_state + (loop.tutorial_is_on ? " on" : " off") + ", " + loop.tutorial_int_progress + " picks, "
            + loop.tutorial_float_progress.ToString("F2", CultureInfo.InvariantCulture) + " degrees"
            + "\nskin: " + materials(skin)
            + " | picture: " + (background.sprite == null ? "none" : background.sprite.name) + (background.enabled ? " (shown)" : " (hidden)")
            + " | skybox: " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name);
    }
}
