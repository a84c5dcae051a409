/*
 * Moves a sprite, or a spawned bullet, each frame along a configured track: a straight line with
 * gravity, a list of timed speed sections, or a curve around the parent's position. init reads the
 * parameters, places the object, builds the starting velocity and the section arrays, and can aim
 * at the nearest target. It then runs action at once or after delay, and action sets running,
 * which Update checks before moving anything. When the distance is reached, the object lands, or
 * the sections or the curve are done, Update sends "trackFinish" to the trigger action and
 * destroys either the spawned object or only this component. OnDestroy unregisters bullets, resets
 * the controller's rotation and hands spawned objects to ObjPool.add.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpriteTrackAction : BaseSpriteAction
{
    /// <summary>
    /// Shared by all instances: holds every component registered as a bullet, meaning one on an
    /// object other than the controller's that has a BoxCollider. init adds it and OnDestroy
    /// removes it.
    /// </summary>
    public static List<SpriteTrackAction> bullets_list = new List<SpriteTrackAction>();

    public float delay;
    public bool start_toggle;
    public int start_type; //0:自己初始位置偏移,1:碰撞时初始位置偏移
    public bool start_pos_toggle;
    public string start_pos_from_bone = string.Empty;
    public Vector3 start_pos = Vector3.zero;
    public bool end_toggle;
    /// <summary>
    /// init also checks for the value 2, which aims the track straight at the first target found.
    /// </summary>
    public int end_type;//0:时间,1:距离
    public bool end_pos_toggle;
    public string end_pos_from_bone = string.Empty;
    public Vector3 end_pos = Vector3.zero;
    public bool track_toggle;
    public float track_line_angle; //直线角度
    public float track_line_speed; //直线速度
    public float track_line_dist; //直线距离
    public float track_line_g; //直线重力
    /// <summary>
    /// Sections are separated by "##", and each one is "x,y,z,duration", parsed with the invariant
    /// culture in init. Its x is mirrored when facing left.
    /// </summary>
    public string track_line_sections = string.Empty;
    public bool track_finish_at_speed_zero;
    /// <summary>
    /// Added to the starting vertical speed. A nonzero value keeps the straight-line branch of
    /// Update active even when track_line_speed is zero.
    /// </summary>
    public float track_overload_speed_y;
    public bool track_line_lock_eular;
    public float track_curve_angle;    //曲线角度
    public float track_curve_speed;    //曲线速度
    public bool track_curve_bounce_toggle;     //曲线弹跳开关
    public float track_curve_bounce_attenuation; //曲线弹跳衰减率
    public float track_target_line_speed;   //向目标移动的速度
    public float track_target_line_dist;    //向目标移动的最大距离
    public float track_target_trace_radius; //目标追踪半径
    public float track_target_trace_speed;  //目标追踪速度
    public float track_target_trace_time;   //目标追踪时间
    /// <summary>
    /// Allowed x and y distance to the nearest target. Zero means auto attack is off, and the code
    /// sets it to zero once auto attack is resolved, fails or reaches its target x.
    /// </summary>
    public Vector3 auto_attack_range = Vector3.zero;
    public bool track_trace_at_attack_range;
    public Vector3 auto_attack_offset = Vector3.zero;
    /// <summary>
    /// World position of the chosen target, used as the x goal for the extra auto attack speed.
    /// </summary>
    protected Vector3 auto_attack_position = Vector3.zero;
    /// <summary>
    /// Velocity in units per second for the straight-line branch. Its y is reduced by gravity after
    /// each move.
    /// </summary>
    protected Vector3 track_speed = Vector3.zero;
    protected Vector3 last_track_speed = Vector3.zero;
    protected float auto_attack_speed_x; //auto attack的加速度
    protected bool is_left;
    /// <summary>
    /// Path length travelled so far, compared against track_line_dist to end the track.
    /// </summary>
    protected float track_line_cur_dist;
    protected float track_curve_cur_angle;
    protected BaseController target_cntl;
    protected BaseSpriteAction trigger_action;
    /// <summary>
    /// Stays false until action runs, so Update does nothing during the delay.
    /// </summary>
    protected bool running;
    protected Transform cachedTransform;
    /// <summary>
    /// Parallel to track_sections_duration and indexed by track_sections_current_idx. The durations
    /// are counted down in place, and the index moves on when one reaches zero.
    /// </summary>
    protected Vector3[] track_sections_speed;
    protected float[] track_sections_duration;
    protected int track_sections_current_idx;
    public bool is_bullet;
    protected BoxCollider bullet_collider;
    public bool can_destroy;
    public bool can_destroy_by_direction; //可以通过方向使其销毁

    void Start() {
    }

    /// <summary>
    /// Rebinds both the controller and the owner transform, so later placement and direction checks
    /// use the new controller.
    /// </summary>
    public override void changeCntl(BaseController cntl) {
        this.cntl = cntl;
        this.owner = cntl.transform;
    }

    public Vector3 getLastTrackSpeed() {
        return last_track_speed;
    }

    /// <summary>
    /// bullet_collider is only set when init registers this as a bullet. For any other component it
    /// is null.
    /// </summary>
    public Bounds getBulletBounds() {
        return bullet_collider.bounds;
    }

    //子弹碰撞reset后，改为碰撞状态action
    public void createBlockedAction() {
        // This component is disabled rather than destroyed. Update stops running, but OnDestroy
        // cleanup still happens when it is destroyed later.
        SpriteTrackBlockedAction blockAction = gameObject.AddComponent<SpriteTrackBlockedAction>();
        blockAction.init(this);
        enabled = false;
    }

    public override void forceDestroy() {
        // The trigger is told before the component goes away so it can end its own work.
        if (trigger_action != null) {
            trigger_action.SendMessage("trackFinish");
        }
        Destroy(this);
    }

    /// <summary>
    /// The direction is reversed and ownership goes to the new controller. A bullet left with no
    /// speed is destroyed.
    /// </summary>
    public void back(BaseController owner) {
        elem_handler.seq.changeCntl(owner);
        track_line_speed = -track_line_speed;
        track_speed.x = -track_speed.x;
        // Vertical speed and angle are cleared so the returned bullet flies level, and the
        // distance restarts so the full track_line_dist is available again.
        track_speed.y = 0f;
        track_line_angle = 0f;
        track_line_cur_dist = 0;
        // Example: a shot with track_speed (0, 6, 0) becomes (0, 0, 0) after the y reset, so both
        // the component and its object are destroyed.
        if (track_speed == Vector3.zero) {
            forceDestroy();
            Destroy(gameObject);
        }
    }

    void OnDestroy() {
        if (is_bullet) {
            bullets_list.Remove(this);
        }
        if (cntl != null) {
            // Clears any tilt applied to the controller, such as the rotation set by the end_type
            // 2 aiming in init.
            cntl.cachedTransform.localEulerAngles = Vector3.zero;
        }
        if (elem_handler.seq != null && elem_handler.seq.manual_seq != null) {
            // Undoes the flag init set to true, so the sequence updates positions again.
            elem_handler.seq.manual_seq.not_update_position = false;
        }
        // An object that is the controller's own is kept. Any other object, including when the
        // controller is gone, is handed to the pool.
        if (cntl == null || (cntl != null && gameObject != cntl.gameObject)) {
            //动态生成回对象池
            ObjPool.add(gameObject);
        }
        elem_handler.removeAction(this, false);
    }

    void Update() {
        if (!running) {
            return;
        }
        if (cntl == null) {
            Destroy(this);
            return;
        }
        // Position before this frame's move, used at the end to compute last_track_speed.
        Vector3 cur_pos = transform.position; 

        //作用于自身的移动
        if (track_toggle) {
            // The straight-line branch runs while either speed is nonzero. The sections branch is
            // reached only when both are zero, as the auto attack trace setup arranges.
            if (track_line_speed != 0f || track_overload_speed_y != 0f) {
                // Example: track_speed (10, 4, 0) and smoothDeltaTime 0.02 give a step of (0.2,
                // 0.08, 0), which adds about 0.215 to the travelled distance.
                Vector3 facing_speed = track_speed*Time.smoothDeltaTime;
                track_line_cur_dist += facing_speed.magnitude;
                Vector3 newPosition = cachedTransform.position + facing_speed;
                //计算auto attack的加速度
                if (auto_attack_range != Vector3.zero) {
                    // Reaching or passing the target x in the direction of the extra x speed
                    // stops it for the rest of the flight.
                    if (auto_attack_speed_x >= 0 ? newPosition.x >= auto_attack_position.x : newPosition.x <= auto_attack_position.x) {
                        auto_attack_range = Vector3.zero;
                    }
                    else if (auto_attack_position.x > newPosition.x) {
                        newPosition.x += Time.smoothDeltaTime*auto_attack_speed_x;
                        if (newPosition.x > auto_attack_position.x) {
                            newPosition.x = auto_attack_position.x;
                        }
                    }
                    else {
                        newPosition.x += Time.smoothDeltaTime*auto_attack_speed_x;
                        if (newPosition.x < auto_attack_position.x) {
                            newPosition.x = auto_attack_position.x;
                        }
                    }
                }
                // If a unit box at the new position touches a side edge, the x move is cancelled,
                // so the object only moves vertically this frame.
                EdgeColliderInfo edgeFrontInfo = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(newPosition, new Vector3(1, 1, 1)); //检测子弹的左右边缘
                if (edgeFrontInfo != null) {
                    newPosition.x = cachedTransform.position.x;
                }
                // Only spawned objects turn to face their motion. The controller's own object is
                // never rotated here.
                if (!track_line_lock_eular && gameObject != cntl.gameObject) {
                    Vector3 normalizedSpeed = facing_speed.normalized;
                    Vector3 rotationAngle = Quaternion.LookRotation(normalizedSpeed).eulerAngles;
                    // The look rotation's pitch becomes a roll around z. Moving left adds 180
                    // degrees so the sprite points the other way.
                    if (normalizedSpeed.x > 0) {
                        cachedTransform.localEulerAngles = new Vector3(0, 0, -rotationAngle.x);
                    }
                    else {
                        cachedTransform.localEulerAngles = new Vector3(0, 0, rotationAngle.x + 180);
                    }
                }
                // Gravity is applied after the move, so this frame used the speed from before
                // gravity.
                track_speed.y -= track_line_g*Time.smoothDeltaTime;
                // The track ends either when a positive distance limit is reached (0 means no
                // limit) or, when finish_at_speed_zero is set, once vertical speed drops to zero
                // or below, which is the top of the arc.
                if ((track_line_cur_dist >= track_line_dist && track_line_dist > 0)
                    || (track_finish_at_speed_zero && track_speed.y <= 0)) {
                    Vector3 old_pos = cachedTransform.position;
                    cachedTransform.position = newPosition;
                    // In the air skill state the remaining vertical speed is handed to the state
                    // so the jump continues from it.
                    if (cntl.animator_fsm.current_state_name == AnimatorFSMAirSkillState.STATE_NAME) {
                        AnimatorFSMAirSkillState state = cntl.animator_fsm.current() as AnimatorFSMAirSkillState;
                        state.jump_speed_y = track_speed.y;
                    }
                    else if(gameObject == cntl.gameObject) {
                        // When the controller itself is moved, its land height is recomputed. A
                        // drop of 0.3 or more undoes the move and restores the old height, so it
                        // does not step off a ledge. Otherwise y snaps to the land.
                        float lastLandY = cntl.baseLandY;
                        cntl.updateLand();
                        float delta_y = lastLandY - cntl.baseLandY;
                        if (delta_y >= 0.3f) {
                            cachedTransform.position = old_pos;
                            cntl.baseLandY = lastLandY;
                        }
                        else {
                            cachedTransform.localPosition = new Vector3(cachedTransform.localPosition.x, cntl.baseLandY, cachedTransform.localPosition.z);
                        }
                    }
                    if (trigger_action != null) {
                        trigger_action.SendMessage("trackFinish");
                    }
                    // A spawned object is destroyed whole, and on the controller only this
                    // component is removed.
                    if (cntl == null || (cntl != null && gameObject != cntl.gameObject)) {
                        Destroy(gameObject);
                    }
                    else {
                        Destroy(this);
                    }
                    // The manual sequence may be destroyed once the track has finished.
                    if (elem_handler.seq.manual_seq != null) {
                        elem_handler.seq.manual_seq.can_destroy = true;
                    }
                }
                else {
                    //检查子弹是否落地
                    float landY = 0;
                    // Land height is sampled under the current position, not the new one.
                    BaseController.checkLandToGlobal(cachedTransform.position, out landY);
                    // Landing ends the track only when gravity is positive, and the object is
                    // snapped onto the land height.
                    if (newPosition.y <= landY && track_line_g > 0) {
                        cachedTransform.position = new Vector3(newPosition.x, landY, newPosition.z);
                        if (trigger_action != null) {
                            trigger_action.SendMessage("trackFinish");
                        }
                        if (cntl == null || (cntl != null && gameObject != cntl.gameObject)) {
                            Destroy(gameObject);
                        }
                        else {
                            Destroy(this);
                        }
                    }
                    else {
                        //检查子弹是否碰墙
                        Vector2 pixel_pos = Vector2.zero;
                        // Ceiling check: the edge is looked up from the controller's position,
                        // even for a bullet. New y is capped at the edge's height minus the
                        // controller's height.
                        Vector3 worldPos = cntl.cachedTransform.parent.TransformPoint(cntl.cachedTransform.localPosition);
                        EdgeColliderInfo edgeInfo = SceneCore.instance.checkEdgeColliderInfoUpon(worldPos, out pixel_pos);
                        if (edgeInfo != null) {
                            worldPos.y = pixel_pos.y;
                            Vector3 local_pos = cntl.transform.parent.InverseTransformPoint(worldPos);
                            float offset = local_pos.y - cntl.bounds.size.y;
                            if (newPosition.y >= offset) {
                                newPosition.y = offset;
                            }
                        }
                        Vector3 old_pos = cachedTransform.position;
                        cachedTransform.position = newPosition;
                        // Same ledge guard as above, skipped while in the air skill state.
                        if (cntl.animator_fsm.current_state_name != AnimatorFSMAirSkillState.STATE_NAME && gameObject == cntl.gameObject) {
                            float lastLandY = cntl.baseLandY;
                            cntl.updateLand();
                            float delta_y = lastLandY - cntl.baseLandY;
                            if (delta_y >= 0.3f) {
                                cachedTransform.position = old_pos;
                                cntl.baseLandY = lastLandY;
                            }
                            else {
                                cachedTransform.localPosition = new Vector3(cachedTransform.localPosition.x, cntl.baseLandY, cachedTransform.localPosition.z);
                            }
                        }
                    }
                }
            }
            else if (track_sections_speed != null) {
                // The step is capped at the section's remaining time so no section overshoots.
                // Example: 0.01 left and a frame of 0.02 gives a step of 0.01, leaving 0, and the
                // index advances.
                float deltaTime = Time.smoothDeltaTime;
                if (deltaTime >= track_sections_duration[track_sections_current_idx]) {
                    deltaTime = track_sections_duration[track_sections_current_idx];
                }
                track_sections_duration[track_sections_current_idx] -= deltaTime;
                Vector3 newPosition = cachedTransform.position + track_sections_speed[track_sections_current_idx]*deltaTime;
                // Only the controller's own object gets the ceiling and side checks, followed by
                // modifyX.
                if (gameObject == cntl.gameObject) {
                    //检查动态生成角色是否碰墙
                    Vector2 pixel_pos = Vector2.zero;
                    Vector3 worldPos = cntl.cachedTransform.parent.TransformPoint(cntl.cachedTransform.localPosition);
                    EdgeColliderInfo edgeInfo = SceneCore.instance.checkEdgeColliderInfoUpon(worldPos, out pixel_pos);
                    if (edgeInfo != null) {
                        worldPos.y = pixel_pos.y;
                        Vector3 local_pos = cntl.transform.parent.InverseTransformPoint(worldPos);
                        float offset = local_pos.y - cntl.bounds.size.y;
                        if (newPosition.y >= offset) {
                            newPosition.y = offset;
                        }
                    }
                    EdgeColliderInfo edgeFrontInfo = SceneCore.instance.checkEdgeBoundColliderInfoByBounds(newPosition, new Vector3(1, 1, 1));
                    if (edgeFrontInfo != null) {
                        newPosition.x = cachedTransform.position.x;
                    }
                    cachedTransform.position = newPosition;
                    cntl.modifyX();
                }
                else {
                    cachedTransform.position = newPosition;
                }
                // The track finishes after the last section's time runs out.
                if (track_sections_duration[track_sections_current_idx] <= 0) {
                    ++track_sections_current_idx;
                    if (track_sections_current_idx >= track_sections_duration.Length) {
                        if (trigger_action != null) {
                            trigger_action.SendMessage("trackFinish");
                        }
                        if (cntl == null || (cntl != null && gameObject != cntl.gameObject)) {
                            Destroy(gameObject);
                        }
                        else {
                            Destroy(this);
                        }
                    }
                }
                else {
                    // Gravity changes only the current section's vertical speed, and only while
                    // the section is still running.
                    track_sections_speed[track_sections_current_idx].y -= track_line_g*Time.smoothDeltaTime;
                    //检查子弹是否落地
                    float landY = 0;
                    if (newPosition.y <= landY) {
                        cachedTransform.position = new Vector3(newPosition.x, landY, newPosition.z);
                        if (trigger_action != null) {
                            trigger_action.SendMessage("trackFinish");
                        }
                        if (cntl == null || (cntl != null && gameObject != cntl.gameObject)) {
                            Destroy(gameObject);
                        }
                        else {
                            Destroy(this);
                        }
                    }
                }
            }
            else if (track_curve_speed > 0f) {
                // Curve progress uses deltaTime in degrees, spinning around the parent's position
                // on the world up axis. The track ends once the sum reaches track_curve_angle.
                track_curve_cur_angle += Time.deltaTime*track_curve_speed;
                cachedTransform.RotateAround(cachedTransform.parent.position, Vector3.up, Time.deltaTime*track_curve_speed);
                if (track_curve_cur_angle >= track_curve_angle) {
                    if (trigger_action != null) {
                        trigger_action.SendMessage("trackFinish");
                    }
                    if (cntl == null || (cntl != null && gameObject != cntl.gameObject)) {
                        Destroy(gameObject);
                    }
                    else {
                        Destroy(this);
                    }
                }
            }
        }
        Vector3 new_pos = transform.position;
        // Actual displacement this frame divided by the frame time, so clamps and snaps are
        // included. It is zero when nothing moved.
        last_track_speed = (new_pos - cur_pos) / Time.smoothDeltaTime;
        // In the air skill state, pushing the stick past 0.35 against the starting direction
        // cancels the track. The air state gets a horizontal speed from ParamConfig in the stick's
        // direction plus the current vertical speed, the controller turns to face it, and the
        // state updates once at once.
        if (can_destroy_by_direction && cntl.animator_fsm.current_state_name == AnimatorFSMAirSkillState.STATE_NAME) {
            if (is_left && RocketPad.getInstance().axis.x > 0.35f) {
                elem_handler.seq.manual_seq.not_update_position = false;

                if (elem_handler.track_action != null) {
                    elem_handler.track_action.forceDestroy();
                    AnimatorFSMAirSkillState state = cntl.animator_fsm.current() as AnimatorFSMAirSkillState;
                    state.jump_speed_x = ParamConfig.getInstance().getParamValue("10106BackStartTime");
                    state.max_jump_speed_x = ParamConfig.getInstance().getParamValue("AirTopSpeed");
                    state.jump_speed_y = track_speed.y;
                    if (cntl.left) {
                        cntl.turn();
                    }
                    state.Update();
                }
            }
            else if (!is_left && RocketPad.getInstance().axis.x < -0.35f) {
                elem_handler.seq.manual_seq.not_update_position = false;

                if (elem_handler.track_action != null) {
                    elem_handler.track_action.forceDestroy();
                    AnimatorFSMAirSkillState state = cntl.animator_fsm.current() as AnimatorFSMAirSkillState;
                    state.jump_speed_x = -ParamConfig.getInstance().getParamValue("10106BackStartTime");
                    state.max_jump_speed_x = ParamConfig.getInstance().getParamValue("AirTopSpeed");
                    state.jump_speed_y = track_speed.y;
                    if (!cntl.left) {
                        cntl.turn();
                    }
                    state.Update();
                }
            }
        }
    }

    /// <summary>
    /// Called from init directly, or through Invoke after delay.
    /// </summary>
    void action() {
        if (gameObject != cntl.gameObject) {
            gameObject.SetActive(true);
        }
        // Facing is read again here, replacing the value init may have forced for monsters.
        is_left = cntl.left;
        bool forceBreak = false;
        if (start_toggle) {
            //自己额外生成的
            if (start_type == 0) {
                // With no trigger yet, the trigger component is created by reflection from
                // trigger_atom's script name. It receives a copy of the atom's params plus
                // "owner".
                if (elem_handler.trigger_atom != null && trigger_action == null) {
                    Dictionary<string, object> triggerParams = new Dictionary<string, object>();
                    foreach (KeyValuePair<string, object> pair in elem_handler.trigger_atom.script_params) {
                        triggerParams.Add(pair.Key, pair.Value);
                    }
                    triggerParams.Add("owner", cntl.transform);
                    trigger_action = gameObject.AddComponent(System.Type.GetType(elem_handler.trigger_atom.script_name)) as BaseSpriteAction;
                    trigger_action.elem_handler = elem_handler;
                    elem_handler.actions.Add(trigger_action);
                    trigger_action.initWithParams(triggerParams);
                }
                forceBreak = true;
            }
        }
        // With start_type 0 and the track off, this component only spawns the trigger and then
        // removes itself. With the track on, it keeps running.
        if (track_toggle) {
            forceBreak = false;
        }
        if (forceBreak) {
            Destroy(this);
        }
        running = true;
    }

    public override bool init() {
        base.init();
        cachedTransform = transform;
        // Keys read without ContainsKey are required, and a missing one throws. Each cast also
        // needs the exact boxed type.
        if (dictParams.ContainsKey("delay")) {
            delay = (float)dictParams["delay"];
        }
        start_toggle = (bool)dictParams["start_toggle"];
        start_type = (int)dictParams["start_type"];
        start_pos_toggle = (bool)dictParams["start_pos_toggle"];
        start_pos_from_bone = (string)dictParams["start_pos_from_bone"];
        start_pos = (Vector3)dictParams["start_pos"];
        end_toggle = (bool)dictParams["end_toggle"];
        end_type = (int)dictParams["end_type"];
        end_pos_toggle = (bool)dictParams["end_pos_toggle"];
        end_pos_from_bone = (string)dictParams["end_pos_from_bone"];
        end_pos = (Vector3)dictParams["end_pos"];
        track_toggle = (bool)dictParams["track_toggle"];
        track_line_angle = (float)dictParams["track_line_angle"];
        track_line_speed = (float)dictParams["track_line_speed"];
        track_line_dist = (float)dictParams["track_line_dist"];
        if (dictParams.ContainsKey("track_line_g")) {
            track_line_g = (float)dictParams["track_line_g"];
        }
        track_curve_angle = (float)dictParams["track_curve_angle"];
        track_curve_speed = (float)dictParams["track_curve_speed"];
        track_curve_bounce_toggle = (bool)dictParams["track_curve_bounce_toggle"];
        track_curve_bounce_attenuation = (float)dictParams["track_curve_bounce_attenuation"];
        track_target_line_speed = (float)dictParams["track_target_line_speed"];
        track_target_line_dist = (float)dictParams["track_target_line_dist"];
        track_target_trace_radius = (float)dictParams["track_target_trace_radius"];
        track_target_trace_speed = (float)dictParams["track_target_trace_speed"];
        track_target_trace_time = (float)dictParams["track_target_trace_time"];
        if (dictParams.ContainsKey("track_line_lock_eular")) {
            track_line_lock_eular = (bool)dictParams["track_line_lock_eular"];
        }
        if (dictParams.ContainsKey("track_line_sections")) {
            track_line_sections = (string)dictParams["track_line_sections"];
        }
        if (dictParams.ContainsKey("track_finish_at_speed_zero")) {
            track_finish_at_speed_zero = (bool)dictParams["track_finish_at_speed_zero"];
        }
        if (dictParams.ContainsKey("track_overload_speed_y")) {
            track_overload_speed_y = (float)dictParams["track_overload_speed_y"];
        }
        if (dictParams.ContainsKey("auto_attack_range")) {
            auto_attack_range = (Vector3)dictParams["auto_attack_range"];
        }
        if (dictParams.ContainsKey("track_trace_at_attack_range")) {
            track_trace_at_attack_range = (bool)dictParams["track_trace_at_attack_range"];
        }
        if (dictParams.ContainsKey("auto_attack_offset")) {
            auto_attack_offset = (Vector3)dictParams["auto_attack_offset"];
        }
        if (dictParams.ContainsKey("can_destroy")) {
            can_destroy = (bool)dictParams["can_destroy"];
        }
        if (dictParams.ContainsKey("can_destroy_by_direction")) {
            can_destroy_by_direction = (bool)dictParams["can_destroy_by_direction"];
        }
        // Passes the overload speed and gravity to the manual sequence.
        if (elem_handler.seq.manual_seq != null) {
            elem_handler.seq.manual_seq.overload_speed_y = track_overload_speed_y;
            elem_handler.seq.manual_seq.overload_g = track_line_g;
            elem_handler.seq.manual_seq.has_set_overload = true;
        }
        if (gameObject != cntl.gameObject) {
            if (GetComponent<BoxCollider>() != null) {
                is_bullet = true;
                bullet_collider = GetComponent<BoxCollider>();
                bullets_list.Add(this);
            }
        }
        is_left = cntl.left;
        // Monsters whose config sets Type 1 are treated as facing right, and so is their sequence.
        if (cntl.attr != null && cntl.GetType() == typeof(MonsterController) ) {
            if ((cntl.attr as MonsterInfo).monsterConfig.TypeSpecified) {
                if ((cntl.attr as MonsterInfo).monsterConfig.Type == 1) {
                    is_left = false;
                    elem_handler.seq.is_left = false;
                }
            }
        }
        if (start_toggle) {
            //自己额外生成的
            if (start_type == 0)
            {
                // Example: start_pos (1.5, 2, 0) while facing left gives an offset of (-1.5, 2,
                // 0).
                Vector3 start_offset = start_pos;
                if (is_left) {
                    start_offset.x *= -1;
                }
                //绑定在骨骼上
                if (!string.IsNullOrEmpty(start_pos_from_bone)) {
                    // A bone name only selects this branch. The object is parented to the
                    // controller's transform at the offset, and its local rotation is kept.
                    if (!track_line_lock_eular) {
                        Vector3 cur_euler = cachedTransform.localEulerAngles;
                        cachedTransform.parent = cntl.transform;
                        cachedTransform.localPosition = start_offset;
                        cachedTransform.localEulerAngles = cur_euler;
                    }
                }
                //绑定在cntl上
                else {
                    // A spawned object takes its facing and base position from the sequence
                    // instead of the controller.
                    if (gameObject != cntl.gameObject) {
                        is_left = elem_handler.seq.is_left;
                        start_offset = start_pos;
                        if (is_left) {
                            start_offset.x *= -1;
                        }
                        cachedTransform.position = elem_handler.seq.position + start_offset;
                    }
                    else {
                        cachedTransform.position = cntl.cachedTransform.position + start_offset;
                    }
                }
            }
        }
        // Example: "3,0,0,0.2##0,-5,0,0.1" gives speeds (3,0,0) and (0,-5,0) with durations 0.2
        // and 0.1, and facing left turns the first x into -3.
        if (!string.IsNullOrEmpty(track_line_sections)) {
            List<Vector3> speed_list = new List<Vector3>();
            List<float> duration_list = new List<float>();
            string[] sections = track_line_sections.Split(new string[] { "##" }, System.StringSplitOptions.None);
            for (int i = 0; i < sections.Length; ++i) {
                string[] param = sections[i].Split(new char[] { ',' });
                Vector3 speed = new Vector3(float.Parse(param[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(param[1], System.Globalization.CultureInfo.InvariantCulture), float.Parse(param[2], System.Globalization.CultureInfo.InvariantCulture));
                float duration = float.Parse(param[3], System.Globalization.CultureInfo.InvariantCulture);
                if (is_left) {
                    speed.x = -speed.x;
                }
                speed_list.Add(speed);
                duration_list.Add(duration);
            }
            track_sections_speed = speed_list.ToArray();
            track_sections_duration = duration_list.ToArray();
        }

        if (elem_handler.seq != null && elem_handler.seq.manual_seq != null) {
            // OnDestroy clears this flag again.
            elem_handler.seq.manual_seq.not_update_position = true;
            elem_handler.seq.manual_seq.can_destroy = can_destroy;
        }

        //设置初始速度(z=0)
        track_speed = new Vector3(track_line_speed * Mathf.Cos(Mathf.Deg2Rad * track_line_angle), track_line_speed * Mathf.Sin(Mathf.Deg2Rad * track_line_angle), 0);
        track_speed.y += track_overload_speed_y;
        if (is_left) {
            track_speed.x = -track_speed.x;
        }
        //波斯头盔衰减射程
        if (elem_handler.seq.manual_seq != null && elem_handler.seq.manual_seq.skilld_config_id == 10103
            && AnimatorFSMAirSkillState.skillCounts.ContainsKey(10103) && AnimatorFSMAirSkillState.skillCounts[10103] > 1) {
                // Example: a decay of 0.8 with a use count of 3 scales vertical speed by 0.512.
                track_speed.y *= Mathf.Pow(ParamConfig.getInstance().getParamValue("SkillUpDecay"), AnimatorFSMAirSkillState.skillCounts[10103]);
        }

        if (track_line_angle > 0 && gameObject != cntl.gameObject && !track_line_lock_eular) {
            // This two-argument RotateAround gets its angle in radians, adding 180 degrees when
            // the controller faces left.
            cachedTransform.RotateAround(is_left ? Vector3.back : Vector3.forward, Mathf.Deg2Rad * (!cntl.left ? track_line_angle : 180 + track_line_angle));
        }

        //auto attack查找生成者的攻击目标，并修改生成值为生成者
        if (auto_attack_range != Vector3.zero) {
            // Targets are sorted by local distance, so targets[0] is the nearest.
            BaseController[] targets = Core.findTargets(cntl);
            if (targets.Length > 0) {
                System.Array.Sort(targets, delegate(BaseController x, BaseController y) {
                    float x_dist = Vector3.Distance(x.cachedTransform.localPosition, cntl.cachedTransform.localPosition);
                    float y_dist = Vector3.Distance(y.cachedTransform.localPosition, cntl.cachedTransform.localPosition);
                    return x_dist.CompareTo(y_dist);
                }
                );
                float x_dist_host_target = targets[0].cachedTransform.localPosition.x - (cntl.cachedTransform.localPosition.x + (is_left ? -auto_attack_offset.x : auto_attack_offset.x));
                float y_dist_host_target = targets[0].cachedTransform.localPosition.y - (cntl.cachedTransform.localPosition.y + auto_attack_offset.y);
                // The target must be in front of the controller and within range x, then within
                // range y.
                if ((!cntl.left && targets[0].cachedTransform.localPosition.x > cntl.cachedTransform.localPosition.x && Mathf.Abs(x_dist_host_target) <= auto_attack_range.x) || 
                    (cntl.left && targets[0].cachedTransform.localPosition.x < cntl.cachedTransform.localPosition.x && Mathf.Abs(x_dist_host_target) <= auto_attack_range.x)) {
                    if (Mathf.Abs(y_dist_host_target) <= auto_attack_range.y) {
                        auto_attack_position = targets[0].cachedTransform.position;
                        if (track_trace_at_attack_range) {
                            // The trace builds two sections. The first covers the vertical gap to
                            // the target in 0.1 s with a small x drift. The second covers
                            // track_line_dist minus 0.5 toward the target. Example: distance 5 and
                            // speed 10 give 0.5 s, so x speed is 4.5 / 0.4 = 11.25.
                            float track_time = track_line_dist / track_line_speed;
                            //先把自己瞬移到attack range的位置，然后做一段下落运动，然后再往attack位移
                            track_sections_duration = new float[] { 0.1f, track_time};
                            track_sections_speed = new Vector3[] { new Vector3(0.5f, (auto_attack_position.y - cntl.cachedTransform.position.y) / track_sections_duration[0], 0), 
                                new Vector3(((auto_attack_position.x > cntl.cachedTransform.position.x) ? track_line_dist - 0.5f : -(track_line_dist - 0.5f)) / (track_sections_duration[1] - 0.1f), 0, 0) };

                            auto_attack_range = Vector3.zero;
                            if (auto_attack_position.x > cntl.cachedTransform.position.x && cntl.left) {
                                //朝右加速
                                cntl.turn();
                            }
                            else if (auto_attack_position.x < cntl.cachedTransform.position.x && !cntl.left) {
                                //朝左加速
                                cntl.turn();
                            }

                            //auto attack到攻击范围的情况下
                            track_line_speed = 0f;
                            // Zeroing both speeds sends Update into the sections branch instead of
                            // the straight line.
                            track_overload_speed_y = 0f;
                            track_line_g = 0f;
                            elem_handler.seq.manual_seq.overload_g = 0;
                            elem_handler.seq.manual_seq.overload_speed_y = 0;
                            elem_handler.seq.manual_seq.has_set_overload = true;
                        }
                        else {
                            // Example: a target 3 units to the right gives an extra 30 units per
                            // second.
                            auto_attack_speed_x = (auto_attack_position.x - cntl.transform.position.x) / 0.1f; //在0.1f内移动到攻击位置

                            if (auto_attack_speed_x > 0 && cntl.left) {
                                //朝右加速
                                cntl.turn();
                            }
                            else if (auto_attack_speed_x < 0 && !cntl.left) {
                                //朝左加速
                                cntl.turn();
                            }
                        }
                    }
                    else {
                        // A target outside the vertical range turns auto attack off.
                        auto_attack_range = Vector3.zero;
                    }
                }
                else {
                    auto_attack_range = Vector3.zero;
                }
            }
            else {
                // No target at all turns auto attack off as well.
                auto_attack_range = Vector3.zero;
            }
        }

        //auto trace 查找生成者的攻击目标，并修改生成值为生成者
        if (end_type == 2) {
            // Uses the first target found, unsorted. The controller is tilted toward it, and the
            // distance and velocity are set to reach it at track_line_speed.
            BaseController[] targets = Core.findTargets(cntl);
            if (targets.Length > 0) {
                this.target_cntl = targets[0];
                Vector3 point = (this.target_cntl.cachedTransform.localPosition - cntl.cachedTransform.localPosition).normalized;
                Vector3 euler = Quaternion.LookRotation(point).eulerAngles;
                if (point.x > 0) {
                    cntl.cachedTransform.localEulerAngles = new Vector3(0, 0, -euler.x);
                }
                else {
                    cntl.cachedTransform.localEulerAngles = new Vector3(0, 0, euler.x);
                }
                track_line_dist = Vector3.Distance(this.target_cntl.cachedTransform.localPosition, cntl.cachedTransform.localPosition);
                track_speed = (this.target_cntl.cachedTransform.localPosition - cntl.cachedTransform.localPosition).normalized * track_line_speed;
            }
            else {
                Destroy(this);
            }
        }
        // Update stays idle until action sets this.
        running = false;
        if (delay == 0) {
            action();
        }
        else {
            Invoke("action", delay);
            // The trigger is created now so it exists during the delay, and action skips creating
            // it again because trigger_action is already set.
            if (elem_handler.trigger_atom != null && trigger_action == null) {
                Dictionary<string, object> triggerParams = new Dictionary<string, object>();
                foreach (KeyValuePair<string, object> pair in elem_handler.trigger_atom.script_params) {
                    triggerParams.Add(pair.Key, pair.Value);
                }
                triggerParams.Add("owner", cntl.transform);
                trigger_action = gameObject.AddComponent(System.Type.GetType(elem_handler.trigger_atom.script_name)) as BaseSpriteAction;
                trigger_action.elem_handler = elem_handler;
                elem_handler.actions.Add(trigger_action);
                trigger_action.initWithParams(triggerParams);
            }
        }
        return true;
    }
}
