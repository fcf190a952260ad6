/*
 * Lets the user pick a bone of a posable model by tapping or clicking its collider, rotate that
 * bone or the whole model by drag deltas, save and restore bone angles, and swap materials on up
 * to three skinned meshes. set_all_bone_references fills body_part and body_collider from
 * ModelCard name lists, and every other bone method indexes those lists, so it must run first.
 * Each frame attempt_to_select_limb sets SelectedLimb and selected_limb_index, which the
 * change_limb_* methods then act on. The change_body_* methods use ModelCard.body_origin_index and
 * the pivot given to set_origin. initialize_skins must run before any change_skin_option_* call,
 * since those fill its caches lazily.
 */
using System.Collections.Generic;
using UnityEngine;

public class BodyMove : MonoBehaviour {

    /// <summary>
    /// Filled by set_all_bone_references with one entry per bone, in ModelCard order; index i here,
    /// in body_collider and in every ModelCard per-bone table refers to the same bone.
    /// GameObject.Find yields null for a name it cannot find, so entries can be null.
    /// </summary>
    public List<GameObject> body_part = new List<GameObject>(); // all model body parts that are selectable
    /// <summary>
    /// The transform axes (right, up, forward) of each collider, not of the bone, supply every
    /// rotation axis used below.
    /// </summary>
    public List<GameObject> body_collider = new List<GameObject>(); // collider to help when adjusting body parts
    /// <summary>
    /// Holds the name of the last hit collider, or the sentinel "Unselected"; MarkSelectedLimb
    /// later finds the object again by this name.
    /// </summary>
    public string SelectedLimb = "Unselected";
    public string limbName = "None";
    /// <summary>
    /// Pivot for whole-model rotations; stays null until set_origin is called, so the change_body_*
    /// methods need that call first.
    /// </summary>
    private GameObject model_origin;
    /// <summary>
    /// Origin bone, used only to measure the camera direction when a body drag starts.
    /// </summary>
    private GameObject body_select;
    /// <summary>
    /// purpleAxis is the axis a vertical drag turns about, perpendicular to both the adjusting axis
    /// and the camera's up; previousPurpleAxis keeps the value from the prior drag call so a flip
    /// can be detected.
    /// </summary>
    public Vector3 previousPurpleAxis, purpleAxis;
    /// <summary>
    /// When true, the vertical drag angle is negated so a drag keeps turning the part the same way
    /// on screen; set when a drag starts and toggled when purpleAxis flips.
    /// </summary>
    public bool updownswitch;
    private GameObject targetLimb, targetCollider;
    /// <summary>
    /// Kept between calls: an axis code outside 0 to 2 leaves the axis from the previous call in
    /// place.
    /// </summary>
    private Vector3 adjusting_axis;
    /// <summary>
    /// Set only when a new limb is selected; deselecting leaves the old index, so
    /// get_camera_rotate_around and change_limb_* still act on that bone.
    /// </summary>
    public int selected_limb_index;
    public Vector3[] bone_rotations;
    public Animator anim;
    public Material default_material; // set in the scene: what a skin slot gets where its material cannot be used
    /// <summary>
    /// Per-option cache of loaded materials, index-aligned with ModelCard.skin_option_1_material;
    /// entries stay null until first loaded, and the array stays null until initialize_skins sizes
    /// it.
    /// </summary>
    private Material[] skin_option_1;
    public GameObject skin_option_1_bodypart;
    /// <summary>
    /// Scratch copy of the renderer's materials array, changed one slot at a time and assigned
    /// back.
    /// </summary>
    private Material[] skin_option_1_materials;
    /// <summary>
    /// Caches for the second and third material slots, used only when skin_option_1_special_case is
    /// 1 or 3.
    /// </summary>
    private Material[] skin_option_1_special_case_0;
    private Material[] skin_option_1_special_case_1;
    private Material[] skin_option_2;
    public GameObject skin_option_2_bodypart;
    private Material[] skin_option_3;
    public GameObject skin_option_3_bodypart;

    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Runs once per frame, but selection only changes on a touch that has just begun or a left
        // click.
        attempt_to_select_limb();
	}

    /// <summary>
    /// Allocates empty caches sized to the ModelCard name lists; lengths are taken from the lists,
    /// so their lengths must be set before this call. Special cases 1 and 3 also allocate
    /// skin_option_1, even when uses_skin_option_1 is false. Calling again discards every cached
    /// material, and the next change_skin_option_* call reloads it. Options that are not used keep
    /// a null array.
    /// </summary>
    public void initialize_skins() {
        if (ModelCard.uses_skin_option_1) {
            skin_option_1 = new Material[ModelCard.skin_option_1_material.Length];
        }

        if (ModelCard.skin_option_1_special_case == 1) {
            skin_option_1 = new Material[ModelCard.skin_option_1_material.Length];
            skin_option_1_special_case_0 = new Material[ModelCard.skin_option_1_special_case_material_0.Length];
        }

        if (ModelCard.skin_option_1_special_case == 3) {
            skin_option_1 = new Material[ModelCard.skin_option_1_material.Length];
            skin_option_1_special_case_0 = new Material[ModelCard.skin_option_1_special_case_material_0.Length];
            skin_option_1_special_case_1 = new Material[ModelCard.skin_option_1_special_case_material_1.Length];
        }

        if (ModelCard.uses_skin_option_2) {
            skin_option_2 = new Material[ModelCard.skin_option_2_material.Length];
        }

        if (ModelCard.uses_skin_option_3) {
            skin_option_3 = new Material[ModelCard.skin_option_3_material.Length];
        }
    }

    /// <summary>
    /// Clearing before refilling keeps a repeated call from appending a second set of bones, and
    /// keeps both lists index-aligned with ModelCard. Example: with number_of_bones 3, each list
    /// ends with exactly 3 entries, whatever it held before.
    /// </summary>
    public void set_all_bone_references() {
        body_part.Clear();
        for (int i = 0; i < Game.current.model.number_of_bones; i++) {
            body_part.Add(GameObject.Find(ModelCard.body_bones[i]));
        }

        body_collider.Clear();
        for (int i = 0; i < Game.current.model.number_of_bones; i++) {
            body_collider.Add(GameObject.Find(ModelCard.body_colliders[i]));
        }
    }

    /// <summary>
    /// rotations holds one row per bone, with x, y and z world Euler angles in degrees in columns 0
    /// to 2. Because world angles are written, a bone set before its parent is moved again when the
    /// parent is set, so the pose matches a save only if parents come earlier in the ModelCard
    /// order.
    /// </summary>
    public void load_all_bone_rotations(float[,] rotations) {
        for (int i = 0; i < Game.current.model.number_of_bones; i++) {
            body_part[i].transform.eulerAngles = new Vector3(rotations[i,0], rotations[i,1], rotations[i,2]);
        }
    }

    /// <summary>
    /// Returns each bone's world Euler angles in ModelCard order, the same layout
    /// load_all_bone_rotations reads back, and also keeps the array in bone_rotations.
    /// </summary>
    public Vector3[] save_bone_rotations() {
        bone_rotations = new Vector3[Game.current.model.number_of_bones];
        for(int i = 0; i < Game.current.model.number_of_bones; i++) {
            bone_rotations[i] = body_part[i].transform.eulerAngles;
            Debug.Log("Saving Bone: " + i +", " + body_part[i].transform.eulerAngles);
        }
        return bone_rotations;
    }

    /// <summary>
    /// Acts only in game state 1 with both colour menus closed. Touch is handled only on the iPhone
    /// player and mouse only in the Windows editor, so other platforms never change the selection.
    /// A hit on the already selected limb clears it and reports 0 to user_selected_to_adjust; a hit
    /// on another limb selects it, shows its name and reports 1. In tutorial state 8, each new
    /// selection adds 1 to tutorial_int_progress.
    /// </summary>
    public void attempt_to_select_limb() {

        if((A_Game_Loop.persistant.current_game_state == 1) && (!A_Game_Loop.persistant.color_change_menu_open) && (!A_Game_Loop.persistant.background_color_menu_is_open)) {

            // Only the first touch counts, and only in its Began phase, so holding a finger down
            // does not toggle the selection every frame.
            if ((Application.platform == RuntimePlatform.IPhonePlayer) && (Input.touchCount > 0)) {
                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                    Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit)) {

                        // Only objects on layer 8 are selectable; hits on any other layer are
                        // ignored without a message.
                        if (hit.transform.gameObject.layer == 8) {

                            // Selection is compared by object name: a second tap on the same
                            // collider deselects it, while a tap on another collider switches to
                            // it directly.
                            if (SelectedLimb == hit.transform.gameObject.name) {
                                SelectedLimb = "Unselected";
                                A_Game_Loop.persistant.user_selected_to_adjust(0);
                            } else {
                                SelectedLimb = hit.transform.gameObject.name;
                                // The bone index comes from the hit object's name, and limbName is
                                // then read from that index.
                                selected_limb_index = ModelCard.get_selected_body_part(SelectedLimb);
                                limbName = ModelCard.body_part_name[selected_limb_index];

                                display_selected_limb();
                                A_Game_Loop.persistant.user_selected_to_adjust(1);

                                if (A_Game_Loop.persistant.tutorial_is_on && A_Game_Loop.persistant.tutorial_state == 8) {
                                    A_Game_Loop.persistant.tutorial_int_progress += 1;
                                    //TUTORIAL SELECT
                                }
                            }

                            // Runs after both selecting and deselecting so the markers match the
                            // new SelectedLimb.
                            MarkSelectedLimb();
                            
                            Debug.Log(SelectedLimb);

                        }

                    }
                    else {
                        Debug.Log("Didnt hit anything!!!!");
                    }
                }
            }


            // Mirrors the touch branch for the mouse; any change made to one branch needs the same
            // change in the other.
            if ((Application.platform == RuntimePlatform.WindowsEditor) && (Input.GetMouseButtonDown(0))) {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit)) {

                    if (hit.transform.gameObject.layer == 8) {

                        if (SelectedLimb == hit.transform.gameObject.name) {
                            SelectedLimb = "Unselected";
                            A_Game_Loop.persistant.user_selected_to_adjust(0);
                        } else {
                            SelectedLimb = hit.transform.gameObject.name;
                            selected_limb_index = ModelCard.get_selected_body_part(SelectedLimb);
                            limbName = ModelCard.body_part_name[selected_limb_index];

                            display_selected_limb();
                            A_Game_Loop.persistant.user_selected_to_adjust(1);

                            if (A_Game_Loop.persistant.tutorial_is_on && A_Game_Loop.persistant.tutorial_state == 8) {
                                A_Game_Loop.persistant.tutorial_int_progress += 1;
                                //TUTORIAL SELECT
                            }
                        }
                        MarkSelectedLimb();
                        Debug.Log(SelectedLimb);

                    }

                }
                else {
                    Debug.Log("Didnt hit anything!!!!");
                }
            }

        }

    }

    /// <summary>
    /// The message is built from limbName, so the index must be looked up before this call.
    /// </summary>
    public void display_selected_limb() {
        A_Game_Loop.persistant.set_selection_info_message("Selected: " + limbName, true, true);
    }

    /// <summary>
    /// Gives the world position of the bone at selected_limb_index, which can still be the last
    /// limb after a deselect.
    /// </summary>
    public Vector3 get_camera_rotate_around() {
        return body_part[selected_limb_index].transform.position;
    }

    /// <summary>
    /// Hides every "mark" renderer without touching SelectedLimb, so a later MarkSelectedLimb call
    /// brings the markers back.
    /// </summary>
    public void hide_joints_for_screenshot() {
        GameObject[] markers = GameObject.FindGameObjectsWithTag("mark");
        foreach (GameObject mark in markers) { //set them to all disabled
            mark.GetComponent<Renderer>().enabled = false;
        }
    }

    /// <summary>
    /// In edit mode, show_joints_state picks the marker style. At 0 all markers are hidden and only
    /// the selected one is shown in yellow. At 1 all markers are shown translucent blue and the
    /// selected one is tinted yellow. At 2 everything stays hidden, the selection included. Outside
    /// edit mode every marker is hidden.
    /// </summary>
    public void MarkSelectedLimb() {

        if (A_Game_Loop.persistant.model_edit_mode) {
            GameObject[] markers = GameObject.FindGameObjectsWithTag("mark");
            foreach (GameObject mark in markers) {
                if (A_Game_Loop.persistant.show_joints_state == 0) {
                    mark.GetComponent<Renderer>().enabled = false;
                }
                if (A_Game_Loop.persistant.show_joints_state == 1) { // blue joints persist, but yellow doesnt
                    mark.GetComponent<Renderer>().enabled = true;
                    // Renderer.material gives each marker its own material instance, so the tint
                    // changes only this marker.
                    mark.GetComponent<Renderer>().material.color = new Color(0, 0, 1, 0.2f);
                }
                if (A_Game_Loop.persistant.show_joints_state == 2) {
                    mark.GetComponent<Renderer>().enabled = false;
                }
            }

            // GameObject.Find looks the selection up again by name and takes the first match, so
            // collider names must be unique.
            if (SelectedLimb != "Unselected") { //highlight the selected joint gizmo
                GameObject body = GameObject.Find(SelectedLimb);
                if (A_Game_Loop.persistant.show_joints_state == 0) {
                    body.GetComponent<Renderer>().enabled = true;
                    body.GetComponent<Renderer>().material.color = new Color(1, 1, 0, 0.5f);
                }
                // Only the tint changes here; the selection is visible only if it is one of the
                // "mark" objects enabled above.
                if (A_Game_Loop.persistant.show_joints_state == 1) {
                    body.GetComponent<Renderer>().material.color = new Color(1, 1, 0, 0.5f);
                }
            }
        }
        else { //dont display anything

            GameObject[] markers = GameObject.FindGameObjectsWithTag("mark");
            foreach (GameObject mark in markers) { //set them to all disabled
                mark.GetComponent<Renderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Clears the selection and refreshes the markers but does not call user_selected_to_adjust,
    /// unlike a deselect by tap.
    /// </summary>
    public void deselect() {
        SelectedLimb = "Unselected";
        MarkSelectedLimb();
    }

    /// <summary>
    /// Turns a drag into rotations of the selected bone about its own position. In lever mode, only
    /// yy turns it, about the lever axis. Otherwise yy turns it about purpleAxis and xx about the
    /// camera's up. initially_pressed must be true on the first call of a drag so the sign state is
    /// reset. Tutorial progress is counted in both modes.
    /// </summary>
    public void change_limb_xy(float xx, float yy, bool initially_pressed) {

        targetLimb = null;
        targetCollider = null;

        // Assumes selected_limb_index is in range for both lists; an out-of-range index throws.
        targetLimb = body_part[selected_limb_index];
        targetCollider = body_collider[selected_limb_index];

        if (A_Game_Loop.persistant.lever_joint_active) {
            // Axis codes 0, 1 and 2 map to the collider's right, up and forward; the same mapping
            // is used by every axis table below.
            if (ModelCard.body_part_lever_axis[selected_limb_index] == 0) {
                adjusting_axis = targetCollider.transform.right;
            }
            if (ModelCard.body_part_lever_axis[selected_limb_index] == 1) {
                adjusting_axis = targetCollider.transform.up;
            }
            if (ModelCard.body_part_lever_axis[selected_limb_index] == 2) {
                adjusting_axis = targetCollider.transform.forward;
            }
            if (targetLimb != null) {
                // Rotating about the bone's own position keeps the joint fixed while the rest of
                // the limb swings; xx is not used in this mode.
                targetLimb.transform.RotateAround(targetLimb.transform.position, adjusting_axis, -yy);
            }
        }
        else {
            if (ModelCard.body_part_adjusting_axis[selected_limb_index] == 0) {
                adjusting_axis = targetCollider.transform.right;
            }
            if (ModelCard.body_part_adjusting_axis[selected_limb_index] == 1) {
                adjusting_axis = targetCollider.transform.up;
            }
            if (ModelCard.body_part_adjusting_axis[selected_limb_index] == 2) {
                adjusting_axis = targetCollider.transform.forward;
            }

            if (targetLimb != null) {
                // Example: adjusting axis (1,0,0) and camera up (0,1,0) give (0,0,1). If the two
                // are parallel, the cross product is zero and no turning axis follows from it, so
                // the per-bone default axis is used instead.
                purpleAxis = Vector3.Cross(adjusting_axis, Camera.main.transform.up).normalized;
                // Vector3.normalized returns zero for very short vectors, and Vector3 equality
                // allows a small tolerance, so nearly parallel axes also take the fallback.
                if (Vector3.zero == Vector3.Cross(adjusting_axis, Camera.main.transform.up).normalized) {
                    if (ModelCard.body_part_default_rotation_axis[selected_limb_index] == 0) {
                        purpleAxis = targetCollider.transform.right;
                    }
                    if (ModelCard.body_part_default_rotation_axis[selected_limb_index] == 1) {
                        purpleAxis = targetCollider.transform.up;
                    }
                    if (ModelCard.body_part_default_rotation_axis[selected_limb_index] == 2) {
                        purpleAxis = targetCollider.transform.forward;
                    }
                }
                else {
                    purpleAxis = Vector3.Cross(adjusting_axis, Camera.main.transform.up).normalized;
                }

                // At drag start, cameraVector points from the camera to the limb. If the adjusting
                // axis makes more than 90 degrees with it, the axis faces the camera and yy is
                // negated. Example: axis pointing straight at the camera gives 180 degrees, so
                // updownswitch becomes true.
                if (initially_pressed) {
                    Debug.Log("Initialize updownswitch");
                    previousPurpleAxis = purpleAxis;

                    Vector3 cameraVector = targetLimb.transform.position - Camera.main.transform.position;
                    updownswitch = false;
                    if (Vector3.Angle(adjusting_axis, cameraVector) > 90) {
                        updownswitch = true;
                    }
                }

                // When the cross product swings past 90 degrees between calls, as when the
                // adjusting axis passes the camera's up, purpleAxis reverses. Toggling the sign
                // keeps an upward drag turning the limb the same way instead of suddenly
                // reversing.
                if (Vector3.Angle(previousPurpleAxis, purpleAxis) > 90) {
                    updownswitch = !updownswitch;
                    Debug.Log("Switched Axis");
                }

                // Debug lines show the current turning axis in the Scene view only.
                Debug.DrawLine(Vector3.zero, purpleAxis, new Color(1, 0, 1, 1));
                Debug.DrawLine(targetLimb.transform.position, targetLimb.transform.position + purpleAxis, new Color(1, 0, 1, 1));

                if (updownswitch) {
                    targetLimb.transform.RotateAround(targetLimb.transform.position, purpleAxis, -yy);
                }
                else {
                    targetLimb.transform.RotateAround(targetLimb.transform.position, purpleAxis, yy);
                }
                // Stored before the horizontal turn so the next call compares against the axis
                // actually used for yy in this call.
                previousPurpleAxis = purpleAxis;

                // The horizontal drag spins the limb about the camera's up through the joint, by
                // xx degrees.
                targetLimb.transform.RotateAround(targetLimb.transform.position, Camera.main.transform.up, xx);
                purpleAxis = Quaternion.AngleAxis(xx, Camera.main.transform.up) * purpleAxis;
            }
        }

        // Tutorial progress adds drag magnitude. Example: xx 2 and yy -3 add 5 in state 9 but only
        // 3 in state 32.
        if (A_Game_Loop.persistant.tutorial_is_on) {
            if (A_Game_Loop.persistant.tutorial_state == 9) {
                A_Game_Loop.persistant.tutorial_float_progress += Mathf.Abs(xx);
                A_Game_Loop.persistant.tutorial_float_progress += Mathf.Abs(yy);
                //TUTORIAL ADJUST ROTATE
            }
            if (A_Game_Loop.persistant.tutorial_state == 32) {
                A_Game_Loop.persistant.tutorial_float_progress += Mathf.Abs(yy);
            }
        }

    }

    /// <summary>
    /// Turns the selected bone by i degrees about the same collider axis that change_limb_xy uses
    /// as its adjusting axis. An axis code outside 0 to 2 turns nothing. In tutorial state 10, |i|
    /// is added to progress.
    /// </summary>
    public void change_limb_rotation(float i) {
        if (ModelCard.body_part_adjusting_axis[selected_limb_index] == 0) {
            body_part[selected_limb_index].transform.RotateAround(body_part[selected_limb_index].transform.position, body_collider[selected_limb_index].transform.right, i);
        }
        if (ModelCard.body_part_adjusting_axis[selected_limb_index] == 1) {
            body_part[selected_limb_index].transform.RotateAround(body_part[selected_limb_index].transform.position, body_collider[selected_limb_index].transform.up, i);
        }
        if (ModelCard.body_part_adjusting_axis[selected_limb_index] == 2) {
            body_part[selected_limb_index].transform.RotateAround(body_part[selected_limb_index].transform.position, body_collider[selected_limb_index].transform.forward, i);
        }
        if (A_Game_Loop.persistant.tutorial_is_on && A_Game_Loop.persistant.tutorial_state == 10) {
            A_Game_Loop.persistant.tutorial_float_progress += Mathf.Abs(i);
            //TUTORIAL SPIN
        }
    }

    /// <summary>
    /// Same as change_limb_rotation but about the bone's rolling axis; tutorial state 30 counts
    /// |i|.
    /// </summary>
    public void change_limb_roll(float i) {
        if (ModelCard.body_part_rolling_axis[selected_limb_index] == 0) {
            body_part[selected_limb_index].transform.RotateAround(body_part[selected_limb_index].transform.position, body_collider[selected_limb_index].transform.right, i);
        }
        if (ModelCard.body_part_rolling_axis[selected_limb_index] == 1) {
            body_part[selected_limb_index].transform.RotateAround(body_part[selected_limb_index].transform.position, body_collider[selected_limb_index].transform.up, i);
        }
        if (ModelCard.body_part_rolling_axis[selected_limb_index] == 2) {
            body_part[selected_limb_index].transform.RotateAround(body_part[selected_limb_index].transform.position, body_collider[selected_limb_index].transform.forward, i);
        }
        if (A_Game_Loop.persistant.tutorial_is_on && A_Game_Loop.persistant.tutorial_state == 30) {
            A_Game_Loop.persistant.tutorial_float_progress += Mathf.Abs(i);
            //TUTORIAL ROTATE EYE
        }
    }

    /// <summary>
    /// Applies the change_limb_xy scheme to the whole model. Axes come from the origin bone's table
    /// entries, and this component's transform turns about model_origin. It shares purpleAxis,
    /// previousPurpleAxis and updownswitch with change_limb_xy, so each drag must start with
    /// initially_pressed true. There is no lever mode and no tutorial counting.
    /// </summary>
    public void change_body_xy(float xx, float yy, bool initially_pressed) {
        body_select = body_part[ModelCard.body_origin_index];

        if (ModelCard.body_part_adjusting_axis[ModelCard.body_origin_index] == 0) {
            adjusting_axis = body_collider[ModelCard.body_origin_index].transform.right;
        }
        if (ModelCard.body_part_adjusting_axis[ModelCard.body_origin_index] == 1) {
            adjusting_axis = body_collider[ModelCard.body_origin_index].transform.up;
        }
        if (ModelCard.body_part_adjusting_axis[ModelCard.body_origin_index] == 2) {
            adjusting_axis = body_collider[ModelCard.body_origin_index].transform.forward;
        }

        purpleAxis = Vector3.Cross(adjusting_axis, Camera.main.transform.up).normalized;
        if (Vector3.zero == Vector3.Cross(adjusting_axis, Camera.main.transform.up).normalized) {
            if (ModelCard.body_part_default_rotation_axis[ModelCard.body_origin_index] == 0) {
                purpleAxis = body_collider[ModelCard.body_origin_index].transform.right;
            }
            if (ModelCard.body_part_default_rotation_axis[ModelCard.body_origin_index] == 1) {
                purpleAxis = body_collider[ModelCard.body_origin_index].transform.up;
            }
            if (ModelCard.body_part_default_rotation_axis[ModelCard.body_origin_index] == 2) {
                purpleAxis = body_collider[ModelCard.body_origin_index].transform.forward;
            }
        }
        else {
            purpleAxis = Vector3.Cross(adjusting_axis, Camera.main.transform.up).normalized;
        }

        if (initially_pressed) {
            previousPurpleAxis = purpleAxis;

            Vector3 cameraVector = body_select.transform.position - Camera.main.transform.position;
            updownswitch = false;
            if (Vector3.Angle(adjusting_axis, cameraVector) > 90) {
                updownswitch = true;
            }
            Debug.Log("SET");
        }

        if (Vector3.Angle(previousPurpleAxis, purpleAxis) > 90) {
            updownswitch = !updownswitch;
            Debug.Log("SWITCHED");
        }

        Debug.DrawLine(Vector3.zero, purpleAxis, new Color(1, 0, 1, 1));
        Debug.DrawLine(body_select.transform.position, this.transform.position + purpleAxis, new Color(1, 0, 1, 1));

        // The turn pivots on model_origin, not on the origin bone; body_select only decides the
        // initial sign.
        if (updownswitch) {
            this.transform.RotateAround(model_origin.transform.position, purpleAxis, -yy);
        }
        else {
            this.transform.RotateAround(model_origin.transform.position, purpleAxis, yy);
        }
        previousPurpleAxis = purpleAxis;

        this.transform.RotateAround(model_origin.transform.position, Camera.main.transform.up, xx);
        purpleAxis = Quaternion.AngleAxis(xx, Camera.main.transform.up) * purpleAxis;
    }

    /// <summary>
    /// Turns the whole model by i degrees about model_origin, using the origin bone's adjusting
    /// axis; axis codes outside 0 to 2 do nothing.
    /// </summary>
    public void change_body_rotation(float i) {
        if (ModelCard.body_part_adjusting_axis[ModelCard.body_origin_index] == 0) {
            this.transform.RotateAround(model_origin.transform.position, body_collider[ModelCard.body_origin_index].transform.right, i);
        }
        if (ModelCard.body_part_adjusting_axis[ModelCard.body_origin_index] == 1) {
            this.transform.RotateAround(model_origin.transform.position, body_collider[ModelCard.body_origin_index].transform.up, i);
        }
        if (ModelCard.body_part_adjusting_axis[ModelCard.body_origin_index] == 2) {
            this.transform.RotateAround(model_origin.transform.position, body_collider[ModelCard.body_origin_index].transform.forward, i);
        }
    }

    /// <summary>
    /// Roll counterpart of change_body_rotation, using the origin bone's rolling axis.
    /// </summary>
    public void change_body_roll(float i) {
        if (ModelCard.body_part_rolling_axis[ModelCard.body_origin_index] == 0) {
            this.transform.RotateAround(model_origin.transform.position, body_collider[ModelCard.body_origin_index].transform.right, i);
        }
        if (ModelCard.body_part_rolling_axis[ModelCard.body_origin_index] == 1) {
            this.transform.RotateAround(model_origin.transform.position, body_collider[ModelCard.body_origin_index].transform.up, i);
        }
        if (ModelCard.body_part_rolling_axis[ModelCard.body_origin_index] == 2) {
            this.transform.RotateAround(model_origin.transform.position, body_collider[ModelCard.body_origin_index].transform.forward, i);
        }
    }

    /// <summary>
    /// Must be called before any change_body_* method; those rotate about this object's position.
    /// </summary>
    public void set_origin(GameObject origin) {
        model_origin = origin;
    }

    /// <summary>
    /// Skin meshes render only in edit mode or while a screenshot is taken; options whose
    /// uses_skin_option_* flag is false are left as they are.
    /// </summary>
    public void enable_or_disable_model_renderer() {
        if (A_Game_Loop.persistant.model_edit_mode || A_Game_Loop.persistant.taking_a_screenshot) {
            if (ModelCard.uses_skin_option_1) {
                skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().enabled = true;
            }
            if (ModelCard.uses_skin_option_2) {
                skin_option_2_bodypart.GetComponent<SkinnedMeshRenderer>().enabled = true;
            }
            if (ModelCard.uses_skin_option_3) {
                skin_option_3_bodypart.GetComponent<SkinnedMeshRenderer>().enabled = true;
            }
        }
        else {
            if (ModelCard.uses_skin_option_1) {
                skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().enabled = false;
            }
            if (ModelCard.uses_skin_option_2) {
                skin_option_2_bodypart.GetComponent<SkinnedMeshRenderer>().enabled = false;
            }
            if (ModelCard.uses_skin_option_3) {
                skin_option_3_bodypart.GetComponent<SkinnedMeshRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Stores value as the current option and applies it according to skin_option_1_special_case.
    /// Case 0 replaces the single shared material. Case 1 fills material slots 0 and 1. Case 3
    /// fills slots 0, 1 and 2. Any other case stores the index but applies nothing. set is ignored
    /// here: value is always used, unlike options 2 and 3.
    /// </summary>
    public void change_skin_option_1(bool set, int value) {

        A_Game_Loop.persistant.current_skin_option_1 = value;

        if (ModelCard.skin_option_1_special_case == 0) {
            try {
                // A null entry means not yet loaded. If Resources.Load also yields null, nothing
                // is applied, the renderer keeps its old material, and the next call tries to load
                // again.
                if (skin_option_1[A_Game_Loop.persistant.current_skin_option_1] == null) {
                    // Resources.Load uses a path from ModelCard; "as Material" yields null when
                    // the asset is missing or is not a material.
                    skin_option_1[A_Game_Loop.persistant.current_skin_option_1] = Resources.Load(ModelCard.skin_option_1_material[A_Game_Loop.persistant.current_skin_option_1], typeof(Material)) as Material;
                    if (skin_option_1[A_Game_Loop.persistant.current_skin_option_1] != null) {
                        skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().sharedMaterial = skin_option_1[A_Game_Loop.persistant.current_skin_option_1];
                    }
                }
                else {
                    skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().sharedMaterial = skin_option_1[A_Game_Loop.persistant.current_skin_option_1];
                }
            }
            catch {
                // Any exception in the block, such as an index past the cache length or a null
                // cache, puts default_material on the mesh instead.
                skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().sharedMaterial = default_material;
            }


        }

        if (ModelCard.skin_option_1_special_case == 1) {

            try {
                if (skin_option_1[A_Game_Loop.persistant.current_skin_option_1] == null) {
                    skin_option_1[A_Game_Loop.persistant.current_skin_option_1] = Resources.Load(ModelCard.skin_option_1_material[A_Game_Loop.persistant.current_skin_option_1], typeof(Material)) as Material;
                    if (skin_option_1[A_Game_Loop.persistant.current_skin_option_1] != null) {
                        Debug.Log("Applying first material");
                        // Renderer.materials returns a copy of the array, so one slot is changed
                        // in the copy and the whole array is assigned back; writing to the copy
                        // alone would change nothing.
                        skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                        skin_option_1_materials[0] = skin_option_1[A_Game_Loop.persistant.current_skin_option_1];
                        skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                    }
                }
                else {
                    skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                    skin_option_1_materials[0] = skin_option_1[A_Game_Loop.persistant.current_skin_option_1];
                    skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                }
            }
            catch {
                skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                skin_option_1_materials[0] = default_material;
                skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
            }
            Debug.Log("Applying Special Case materials_0");

            // A separate try for slot 1 keeps a failure in slot 0 from skipping it; each slot
            // falls back to default_material on its own.
            try {
                if (skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1] == null) {
                    skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1] = Resources.Load(ModelCard.skin_option_1_special_case_material_0[A_Game_Loop.persistant.current_skin_option_1], typeof(Material)) as Material;
                    if (skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1] != null) {
                        skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                        skin_option_1_materials[1] = skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1];
                        skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                    }
                }
                else {
                    skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                    skin_option_1_materials[1] = skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1];
                    skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                }
            }
            catch {
                skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                skin_option_1_materials[1] = default_material;
                skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
            }

        }

        // Same steps as case 1 for slots 0 and 1, plus a third material for slot 2.
        if (ModelCard.skin_option_1_special_case == 3) {

            try {
                if (skin_option_1[A_Game_Loop.persistant.current_skin_option_1] == null) {
                    skin_option_1[A_Game_Loop.persistant.current_skin_option_1] = Resources.Load(ModelCard.skin_option_1_material[A_Game_Loop.persistant.current_skin_option_1], typeof(Material)) as Material;
                    if (skin_option_1[A_Game_Loop.persistant.current_skin_option_1] != null) {
                        Debug.Log("Applying first material");
                        skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;

                        skin_option_1_materials[0] = skin_option_1[A_Game_Loop.persistant.current_skin_option_1];
                        skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                    }
                } else {
                    skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                    skin_option_1_materials[0] = skin_option_1[A_Game_Loop.persistant.current_skin_option_1];
                    skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                }
            }
            catch {
                skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                skin_option_1_materials[0] = default_material;
                skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
            }
            Debug.Log("Applying Special Case materials_0");

            try {
                if (skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1] == null) {
                    skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1] = Resources.Load(ModelCard.skin_option_1_special_case_material_0[A_Game_Loop.persistant.current_skin_option_1], typeof(Material)) as Material;
                    if (skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1] != null) {
                        skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;

                        skin_option_1_materials[1] = skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1];
                        skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                    }
                } else {
                    skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                    skin_option_1_materials[1] = skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1];
                    skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                }
            }
            catch {
                skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                skin_option_1_materials[1] = default_material;
                skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
            }

            // If slots 1 and 2 name the same material path, slot 2 reuses the slot-1 cache entry
            // at this index rather than loading the material a second time.
            if (ModelCard.skin_option_1_special_case_material_0[A_Game_Loop.persistant.current_skin_option_1] == ModelCard.skin_option_1_special_case_material_1[A_Game_Loop.persistant.current_skin_option_1]) {
                Debug.Log("Using existing material for third mat");
                skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;

                skin_option_1_materials[2] = skin_option_1_special_case_0[A_Game_Loop.persistant.current_skin_option_1];
                skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
            }
            else {
                Debug.Log("Applying Special Case materials_0");
                // Otherwise slot 2 is loaded through its own cache, with the same lazy load and
                // default_material fallback as the other slots.
                try {
                    if (skin_option_1_special_case_1[A_Game_Loop.persistant.current_skin_option_1] == null) {
                        skin_option_1_special_case_1[A_Game_Loop.persistant.current_skin_option_1] = Resources.Load(ModelCard.skin_option_1_special_case_material_1[A_Game_Loop.persistant.current_skin_option_1], typeof(Material)) as Material;
                        if (skin_option_1_special_case_1[A_Game_Loop.persistant.current_skin_option_1] != null) {
                            skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;

                            skin_option_1_materials[2] = skin_option_1_special_case_1[A_Game_Loop.persistant.current_skin_option_1];
                            skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                        }
                    }
                    else {
                        skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                        skin_option_1_materials[2] = skin_option_1_special_case_1[A_Game_Loop.persistant.current_skin_option_1];
                        skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                    }
                }
                catch {
                    skin_option_1_materials = skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials;
                    skin_option_1_materials[2] = default_material;
                    skin_option_1_bodypart.GetComponent<SkinnedMeshRenderer>().materials = skin_option_1_materials;
                }
            }
        }
    }

    /// <summary>
    /// With set false, the option index moves forward and wraps after the last entry. Example:
    /// Length 3 goes 0, 1, 2, then back to 0. With set true, value is stored unchecked. An
    /// out-of-range value lands in the catch and shows default_material. Example: value 5 with
    /// Length 3 shows the default, and the next cycle call finds 5 not below 2 and resets to 0.
    /// </summary>
    public void change_skin_option_2(bool set, int value) {
        if (!set) {
            if (A_Game_Loop.persistant.current_skin_option_2 < skin_option_2.Length - 1) {
                A_Game_Loop.persistant.current_skin_option_2++;
            }
            else {
                A_Game_Loop.persistant.current_skin_option_2 = 0;
            }
        }
        else {
            A_Game_Loop.persistant.current_skin_option_2 = value;
        }

        try {
            if (skin_option_2[A_Game_Loop.persistant.current_skin_option_2] == null) {
                skin_option_2[A_Game_Loop.persistant.current_skin_option_2] = Resources.Load(ModelCard.skin_option_2_material[A_Game_Loop.persistant.current_skin_option_2], typeof(Material)) as Material;
                if (skin_option_2[A_Game_Loop.persistant.current_skin_option_2] != null) {
                    skin_option_2_bodypart.GetComponent<SkinnedMeshRenderer>().sharedMaterial = skin_option_2[A_Game_Loop.persistant.current_skin_option_2];
                }
            }
            else {
                skin_option_2_bodypart.GetComponent<SkinnedMeshRenderer>().sharedMaterial = skin_option_2[A_Game_Loop.persistant.current_skin_option_2];
            }
        }
        catch {
            skin_option_2_bodypart.GetComponent<SkinnedMeshRenderer>().sharedMaterial = default_material;
        }
    }

    /// <summary>
    /// Same cycle, lazy load and default fallback as change_skin_option_2, applied to option 3's
    /// mesh and cache.
    /// </summary>
    public void change_skin_option_3(bool set, int value) {
        if (!set) {
            if (A_Game_Loop.persistant.current_skin_option_3 < skin_option_3.Length - 1) {
                A_Game_Loop.persistant.current_skin_option_3++;
            }
            else {
                A_Game_Loop.persistant.current_skin_option_3 = 0;
            }
        }
        else {
            A_Game_Loop.persistant.current_skin_option_3 = value;
        }


        try {
            if (skin_option_3[A_Game_Loop.persistant.current_skin_option_3] == null) {
                skin_option_3[A_Game_Loop.persistant.current_skin_option_3] = Resources.Load(ModelCard.skin_option_3_material[A_Game_Loop.persistant.current_skin_option_3], typeof(Material)) as Material;
                if (skin_option_3[A_Game_Loop.persistant.current_skin_option_3] != null) {
                    skin_option_3_bodypart.GetComponent<SkinnedMeshRenderer>().sharedMaterial = skin_option_3[A_Game_Loop.persistant.current_skin_option_3];
                }
            }
            else {
                skin_option_3_bodypart.GetComponent<SkinnedMeshRenderer>().sharedMaterial = skin_option_3[A_Game_Loop.persistant.current_skin_option_3];
            }
        }
        catch {
            skin_option_3_bodypart.GetComponent<SkinnedMeshRenderer>().sharedMaterial = default_material;
        }
    }
}
