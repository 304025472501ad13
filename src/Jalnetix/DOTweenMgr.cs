/*
 * Exposes DOTween's shortcut tweens and tween-control calls as instance methods on one
 * MonoBehaviour, reached through Instance, so code using LuaInterface can animate cameras, lights,
 * materials, transforms, rigidbodies, audio sources, trail and line renderers and a UIWidget. Most
 * methods hand their arguments straight to ShortcutExtensions and wrap the returned tween in a
 * CustomTween. The methods returning int pass DOTween's result through unchanged, and DOJump and
 * DOLocalJump return the raw Sequence. Overloads taking a LuaTable convert it with
 * LuaFramework.Util.LuaTableToVector3s and forward to the Vector3[] overload. Overloads taking a
 * LuaFunction call back into script from DOTween update or completion callbacks. Apart from the
 * singleton field, no state is kept, so calls may come in any order.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using LuaInterface;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Jalnetix
{
    /// <summary>
    /// The component has no per-tween fields, so every method depends only on its arguments. It is
    /// a MonoBehaviour only so that Instance can attach it to a scene object and let scripts reach
    /// it there.
    /// </summary>
    public class DOTweenMgr : MonoBehaviour
    {
        /// <summary>
        /// Filled lazily by Instance and never cleared in this class. Unity's overloaded equality
        /// makes a destroyed component compare equal to null, so Instance builds a new one after
        /// the old component or its GameObject is destroyed.
        /// </summary>
        private static DOTweenMgr instance;

        /// <summary>
        /// define property
        /// </summary>
        /// <value>The instance.</value>
        public static DOTweenMgr Instance
        {
            get
            {
                // This is Unity's null test, not a plain reference test, so it is also true for a
                // component that has been destroyed but is still referenced.
                if (instance == null)
                {
                    GameObject gameController;
                    // GameObject.Find matches by name and returns only active objects, relying on
                    // UnityEngine.Object's implicit bool conversion; when a match exists the
                    // search runs a second time on the next line.
                    if (GameObject.Find("GameController"))
                        gameController = GameObject.Find("GameController");
                    else
                    {
                        // Only an object created here is marked DontDestroyOnLoad. A
                        // GameController found in the scene keeps its own lifetime, so if that
                        // scene unloads, the manager goes with it and the next access builds it
                        // again.
                        gameController = new GameObject("GameController");
                        DontDestroyOnLoad(gameController);
                    }

                    // AddComponent adds a new DOTweenMgr every time this branch runs, even if the
                    // found object already carries one that was not stored in instance.
                    instance = gameController.AddComponent<DOTweenMgr>();
                }

                return instance;
            }
        }

        /// <summary>
        /// This is the pattern for every CustomTween method below: the DOTween shortcut creates and
        /// starts the tween, and the wrapper is what script code receives to control it.
        /// </summary>
        public CustomTween DoAspect(Camera camera, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOAspect(camera, endValue, duration));
        }

        public CustomTween DoBlendableColor(Light light, Color endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableColor(light, endValue, duration));
        }

        public CustomTween DoBlendableColor(Material mat, Color endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableColor(mat, endValue, duration));
        }

        /// <summary>
        /// Unlike the two-argument Material overload, this one animates the named shader property
        /// instead of the material's main color.
        /// </summary>
        public CustomTween DoBlendableColor(Material mat, Color endValue, string property, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableColor(mat, endValue, property, duration));
        }

        /// <summary>
        /// The Blendable "By" tweens add byValue to the current value rather than moving to a
        /// target, so several can run on one transform at once and their effects sum; snapping
        /// rounds values to whole numbers.
        /// </summary>
        public CustomTween DoBlendableLocalMoveBy(Transform trans, Vector3 byValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableLocalMoveBy(trans, byValue, duration, snapping));
        }

        public CustomTween DoBlendableLocalMoveBy(Transform trans, Vector3 byValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableLocalMoveBy(trans, byValue, duration));
        }

        /// <summary>
        /// RotateMode decides how byValue is read as a rotation; the shorter overload below uses
        /// DOTween's default mode.
        /// </summary>
        public CustomTween DoBlendableLocalRotateBy(Transform trans, Vector3 byValue, float duration, RotateMode mode)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableLocalRotateBy(trans, byValue, duration, mode));
        }

        public CustomTween DoBlendableLocalRotateBy(Transform trans, Vector3 byValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableLocalRotateBy(trans, byValue, duration));
        }

        public CustomTween DoBlendableMoveBy(Transform trans, Vector3 byValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableMoveBy(trans, byValue, duration, snapping));
        }

        public CustomTween DoBlendableMoveBy(Transform trans, Vector3 byValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableMoveBy(trans, byValue, duration));
        }

        public CustomTween DoBlendableRotateBy(Transform trans, Vector3 byValue, float duration, RotateMode mode)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableRotateBy(trans, byValue, duration, mode));
        }

        public CustomTween DoBlendableRotateBy(Transform trans, Vector3 byValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableRotateBy(trans, byValue, duration));
        }

        /// <summary>
        /// Scale blending has only the three-argument form here, with no snapping.
        /// </summary>
        public CustomTween DoBlendableScaleBy(Transform trans, Vector3 byValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOBlendableScaleBy(trans, byValue, duration));
        }

        public CustomTween DoColor(Camera camera, Color endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOColor(camera, endValue, duration));
        }

        public CustomTween DoColor(Light light, Color endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOColor(light, endValue, duration));
        }

        public CustomTween DoColor(Material mat, Color endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOColor(mat, endValue, duration));
        }

        /// <summary>
        /// A LineRenderer takes a pair of Color2 values, each holding a start and end color, so
        /// both ends of the line change together from startValue to endValue.
        /// </summary>
        public CustomTween DoColor(LineRenderer lineRender, Color2 startValue, Color2 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOColor(lineRender, startValue, endValue, duration));
        }

        public CustomTween DoColor(Material mat, Color endValue, string property, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOColor(mat, endValue, property, duration));
        }

        /// <summary>
        /// The control methods returning int report DOTween's count of tweens affected among those
        /// whose target is the given object. Tweens started through this class have that target,
        /// because DOTween shortcuts set it; DoFloat and DoHieght create tweens without one, so
        /// these methods do not reach them. withCallbacks defaults to false here, so completing
        /// skips OnComplete and similar callbacks, and the script callbacks below do not fire.
        /// </summary>
        public int DOComplete(Component component, bool withCallbacks = false)
        {
            return ShortcutExtensions.DOComplete(component, withCallbacks);
        }

        public int DOComplete(Material mat, bool withCallbacks = false)
        {
            return ShortcutExtensions.DOComplete(mat, withCallbacks);
        }

        /// <summary>
        /// On an AudioSource the fade acts on volume; on a Material it acts on the color's alpha.
        /// </summary>
        public CustomTween DoFade(AudioSource source, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOFade(source, endValue, duration));
        }

        public CustomTween DoFade(Material mat, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOFade(mat, endValue, duration));
        }

        public CustomTween DoFade(Material mat, float endValue, string property, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOFade(mat, endValue, property, duration));
        }

        public CustomTween DoFieldOfView(Camera camera, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOFieldOfView(camera, endValue, duration));
        }

        /// <summary>
        /// DOFlip reverses the direction of each tween on the target, so one moving forward starts
        /// playing backwards from its current position.
        /// </summary>
        public int DOFlip(Component component)
        {
            return ShortcutExtensions.DOFlip(component);
        }

        public int DOFlip(Material mat)
        {
            return ShortcutExtensions.DOFlip(mat);
        }

        public CustomTween DoFloat(Material mat, float endValue, string property, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOFloat(mat, endValue, property, duration));
        }

        /// <summary>
        /// DOVirtual.Float animates a plain number with no target object. On each update the
        /// current value goes to the script through func.Call&lt;float&gt;. For example, with from
        /// 0, to 10 and duration 2, func receives values that rise from 0 and end at 10 after two
        /// seconds, spaced by the default ease. The closure keeps func referenced for as long as
        /// the tween is alive.
        /// </summary>
        public CustomTween DoFloat(float from, float to, float duration, LuaFunction func)
        {
            Tweener tweener = DOVirtual.Float(from, to, duration, delegate (float num)
            {
                func.Call<float>(num);
            });
            return new CustomTween(tweener);
        }

        /// <summary>
        /// to is a time position in seconds within each tween, and andPlay decides whether the
        /// tweens keep playing from there or stay paused.
        /// </summary>
        public int DOGoto(Component component, float to, bool andPlay = false)
        {
            return ShortcutExtensions.DOGoto(component, to, andPlay);
        }

        public int DOGoto(Material mat, float to, bool andPlay = false)
        {
            return ShortcutExtensions.DOGoto(mat, to, andPlay);
        }

        public CustomTween DoIntensity(Light light, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOIntensity(light, endValue, duration));
        }

        /// <summary>
        /// The jump methods return the DOTween Sequence itself instead of a CustomTween, so script
        /// code receives the Sequence API directly. numJumps is the number of arcs made on the way
        /// to endValue, and jumpPower is their height.
        /// </summary>
        public Sequence DOJump(Rigidbody target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping)
        {
            return ShortcutExtensions.DOJump(target, endValue, jumpPower, numJumps, duration, snapping);
        }

        public Sequence DOJump(Rigidbody target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            return ShortcutExtensions.DOJump(target, endValue, jumpPower, numJumps, duration);
        }

        public Sequence DOJump(Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping)
        {
            return ShortcutExtensions.DOJump(target, endValue, jumpPower, numJumps, duration, snapping);
        }

        /// <summary>
        /// The Component overload relies on DOTween's default for complete, so tweens are stopped
        /// where they are. The Material overload requires the caller to choose.
        /// </summary>
        public int DOKill(Component target)
        {
            return ShortcutExtensions.DOKill(target);
        }

        public int DOKill(Material target, bool complete)
        {
            return ShortcutExtensions.DOKill(target, complete);
        }

        public Sequence DOLocalJump(Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping)
        {
            return ShortcutExtensions.DOLocalJump(target, endValue, jumpPower, numJumps, duration, snapping);
        }

        public Sequence DOLocalJump(Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration)
        {
            return ShortcutExtensions.DOLocalJump(target, endValue, jumpPower, numJumps, duration);
        }

        public CustomTween DoLocalMove(Transform target, Vector3 endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOLocalMove(target, endValue, duration, snapping));
        }

        public CustomTween DoLocalMove(Transform target, Vector3 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOLocalMove(target, endValue, duration));
        }

        public CustomTween DoLocalMoveX(Transform target, float endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOLocalMoveX(target, endValue, duration, snapping));
        }

        public CustomTween DoLocalMoveX(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOLocalMoveX(target, endValue, duration));
        }

        public CustomTween DoLocalMoveY(Transform target, float endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOLocalMoveY(target, endValue, duration, snapping));
        }

        public CustomTween DoLocalMoveY(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOLocalMoveY(target, endValue, duration));
        }

        public CustomTween DoLocalMoveZ(Transform target, float endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOLocalMoveZ(target, endValue, duration, snapping));
        }

        public CustomTween DoLocalMoveZ(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOLocalMoveZ(target, endValue, duration));
        }

        /// <summary>
        /// The Optional and DefaultParameterValue attributes give pathMode a default of
        /// PathMode.Full3D when the argument is left out. resolution matters only for curved path
        /// types, and a null gizmoColor keeps DOTween's own editor gizmo color.
        /// </summary>
        public CustomTween DoLocalPath(Transform target, Vector3[] path, float duration, PathType pathType, [Optional, DefaultParameterValue(PathMode.Full3D)] PathMode pathMode, int resolution = 10, Color? gizmoColor = null)
        {
            return new CustomTween(ShortcutExtensions.DOLocalPath(target, path, duration, pathType, pathMode, resolution, gizmoColor));
        }

        public CustomTween DoLocalPath(Transform target, Vector3[] path, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOLocalPath(target, path, duration));
        }

        public CustomTween DoLocalPath(Transform target, LuaTable path, float duration)
        {
            // The table's points are passed on to the array overload.
            Vector3[] paths = LuaFramework.Util.LuaTableToVector3s(path);
            // Overload resolution picks the three-argument Vector3[] overload, so a script table
            // path uses DOTween's default path type and no orientation.
            return DoLocalPath(target, paths, duration);
        }

        public CustomTween DoLocalRotate(Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            return new CustomTween(ShortcutExtensions.DOLocalRotate(target, endValue, duration, mode));
        }

        public CustomTween DoLocalRotate(Transform target, Vector3 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOLocalRotate(target, endValue, duration));
        }

        public CustomTween DoLocalRotateQuaternion(Transform target, Quaternion endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOLocalRotateQuaternion(target, endValue, duration));
        }

        /// <summary>
        /// axisConstraint limits the rotation to the given axes, and a null up uses DOTween's
        /// default up vector.
        /// </summary>
        public CustomTween DoLookAt(Rigidbody target, Vector3 towards, float duration, AxisConstraint axisConstraint, Vector3? up = null)
        {
            return new CustomTween(ShortcutExtensions.DOLookAt(target, towards, duration, axisConstraint, up));
        }

        public CustomTween DoLookAt(Rigidbody target, Vector3 towards, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOLookAt(target, towards, duration));
        }

        public CustomTween DoLookAt(Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint, Vector3? up = null)
        {
            return new CustomTween(ShortcutExtensions.DOLookAt(target, towards, duration, axisConstraint, up));
        }

        public CustomTween DoLookAt(Transform target, Vector3 towards, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOLookAt(target, towards, duration));
        }

        public CustomTween DoMove(Rigidbody target, Vector3 endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOMove(target, endValue, duration, snapping));
        }

        public CustomTween DoMove(Rigidbody target, Vector3 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOMove(target, endValue, duration));
        }

        public CustomTween DoMove(Transform target, Vector3 endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOMove(target, endValue, duration, snapping));
        }

        public CustomTween DoMove(Transform target, Vector3 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOMove(target, endValue, duration));
        }

        /// <summary>
        /// Unlike the other DoMove overloads, this one forces a linear ease and calls func with no
        /// arguments from OnComplete. OnComplete runs only when the tween finishes, so a tween
        /// killed without completion never calls back into the script.
        /// </summary>
        public CustomTween DoMove(Transform target, Vector3 endValue, float duration, LuaFunction func)
        {
            return new CustomTween(ShortcutExtensions.DOMove(target, endValue, duration)
                .SetEase(Ease.Linear)
                .OnComplete(delegate
                {
                    func.Call();
                }));
        }

        public CustomTween DoMoveX(Rigidbody target, float endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOMoveX(target, endValue, duration, snapping));
        }

        public CustomTween DoMoveX(Transform target, float endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOMoveX(target, endValue, duration, snapping));
        }

        public CustomTween DoMoveX(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOMoveX(target, endValue, duration));
        }

        public CustomTween DoMoveY(Rigidbody target, float endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOMoveY(target, endValue, duration, snapping));
        }

        public CustomTween DoMoveY(Rigidbody target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOMoveY(target, endValue, duration));
        }

        public CustomTween DoMoveY(Transform target, float endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOMoveY(target, endValue, duration, snapping));
        }

        public CustomTween DoMoveY(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOMoveY(target, endValue, duration));
        }

        public CustomTween DoMoveZ(Rigidbody target, float endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOMoveZ(target, endValue, duration, snapping));
        }

        public CustomTween DoMoveZ(Rigidbody target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOMoveZ(target, endValue, duration));
        }

        public CustomTween DoMoveZ(Transform target, float endValue, float duration, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOMoveZ(target, endValue, duration, snapping));
        }

        public CustomTween DoMoveZ(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOMoveZ(target, endValue, duration));
        }

        /// <summary>
        /// The Camera overloads in this class each change one camera setting, such as near clip
        /// plane, orthographic size, pixel rect, viewport rect, aspect or field of view.
        /// </summary>
        public CustomTween DoNearClipPlane(Camera target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DONearClipPlane(target, endValue, duration));
        }

        public CustomTween DoOffset(Material target, Vector2 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOOffset(target, endValue, duration));
        }

        public CustomTween DoOffset(Material target, Vector2 endValue, string property, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOOffset(target, endValue, property, duration));
        }

        public CustomTween DoOrthoSize(Camera target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOOrthoSize(target, endValue, duration));
        }

        /// <summary>
        /// The path is a Catmull-Rom curve through the given points. SetLookAt with 0.01 turns the
        /// target each frame toward the point one hundredth of the path ahead, and Vector3.left
        /// makes the object's local left axis the one that faces that way. The ease stays at
        /// DOTween's default.
        /// </summary>
        public CustomTween DoPath(Transform target, Vector3[] path, float duration)
        {
            Tweener tween = ShortcutExtensions.DOPath(target, path, duration, PathType.CatmullRom)
                            .SetLookAt(0.01f, Vector3.left);
            return new CustomTween(tween);

        }

        public CustomTween DoPath(Transform target, LuaTable tab, float duration)
        {
            // As in DoLocalPath, the script table's points are forwarded to DoPath.
            Vector3[] paths = LuaFramework.Util.LuaTableToVector3s(tab);
            // Because this resolves to the Vector3[] overload above, a path from a script table
            // also gets the Catmull-Rom curve and the look-ahead rotation.
            return DoPath(target, paths, duration);
        }

        /// <summary>
        /// Same curve as DoPath, but the target's rotation is never touched and the default ease is
        /// kept.
        /// </summary>
        public CustomTween DoEasyPath(Transform target, Vector3[] path, float duration)
        {
            Tweener tween = ShortcutExtensions.DOPath(target, path, duration, PathType.CatmullRom);
            return new CustomTween(tween);
        }

        /// <summary>
        /// Matches DoPath except for the linear ease, so progress along the path follows elapsed
        /// time evenly instead of speeding up and slowing down.
        /// </summary>
        public CustomTween DoPath2(Transform target, Vector3[] path, float duration)
        {
            Tweener tween = ShortcutExtensions.DOPath(target, path, duration, PathType.CatmullRom)
                            .SetEase(Ease.Linear)
                            .SetLookAt(0.01f, Vector3.left);
            return new CustomTween(tween);

        }

        /// <summary>
        /// DOPause, DOPlay, DOTogglePause, DORestart, DORewind and the other int methods act on
        /// tweens already running on the target; they start no new tween.
        /// </summary>
        public int DOPause(Component target)
        {
            return ShortcutExtensions.DOPause(target);
        }

        public int DOPause(Material target)
        {
            return ShortcutExtensions.DOPause(target);
        }

        public CustomTween DoPitch(AudioSource target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOPitch(target, endValue, duration));
        }

        public CustomTween DoPixelRect(Camera target, Rect endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOPixelRect(target, endValue, duration));
        }

        public int DOPlay(Component target)
        {
            return ShortcutExtensions.DOPlay(target);
        }

        public int DOPlay(Material target)
        {
            return ShortcutExtensions.DOPlay(target);
        }

        public int DOPlayBackwards(Component target)
        {
            return ShortcutExtensions.DOPlayBackwards(target);
        }

        public int DOPlayBackwards(Material target)
        {
            return ShortcutExtensions.DOPlayBackwards(target);
        }

        public int DOPlayForward(Component target)
        {
            return ShortcutExtensions.DOPlayForward(target);
        }

        public int DOPlayForward(Material target)
        {
            return ShortcutExtensions.DOPlayForward(target);
        }

        /// <summary>
        /// Punch tweens swing the target around its current value and settle back there. vibrato
        /// sets how many oscillations occur, and elasticity sets how far past the start each return
        /// goes.
        /// </summary>
        public CustomTween DoPunchPosition(Transform target, Vector3 punch, float duration, int vibrato, float elasticity, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOPunchPosition(target, punch, duration, vibrato, elasticity, snapping));
        }

        public CustomTween DoPunchPosition(Transform target, Vector3 punch, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOPunchPosition(target, punch, duration));
        }

        public CustomTween DoPunchRotation(Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            return new CustomTween(ShortcutExtensions.DOPunchRotation(target, punch, duration, vibrato, elasticity));
        }

        public CustomTween DoPunchRotation(Transform target, Vector3 punch, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOPunchRotation(target, punch, duration));
        }

        public CustomTween DoPunchScale(Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            return new CustomTween(ShortcutExtensions.DOPunchScale(target, punch, duration, vibrato, elasticity));
        }

        public CustomTween DoPunchScale(Transform target, Vector3 punch, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOPunchScale(target, punch, duration));
        }

        public CustomTween DoRect(Camera target, Rect endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DORect(target, endValue, duration));
        }

        /// <summary>
        /// Both width arguments are end values: the trail's start width moves to toStartWidth and
        /// its end width to toEndWidth over the same duration.
        /// </summary>
        public CustomTween DoResize(TrailRenderer target, float toStartWidth, float toEndWidth, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOResize(target, toStartWidth, toEndWidth, duration));
        }

        /// <summary>
        /// With includeDelay true, each tween's start delay is also replayed; with false, the tween
        /// restarts as if the delay had already passed.
        /// </summary>
        public int DORestart(Component target, bool includeDelay = true)
        {
            return ShortcutExtensions.DORestart(target, includeDelay);
        }

        public int DORestart(Material target, bool includeDelay = true)
        {
            return ShortcutExtensions.DORestart(target, includeDelay);
        }

        public int DORewind(Component target, bool includeDelay = true)
        {
            return ShortcutExtensions.DORewind(target, includeDelay);
        }

        public int DORewind(Material target, bool includeDelay = true)
        {
            return ShortcutExtensions.DORewind(target, includeDelay);
        }

        /// <summary>
        /// The int is cast to RotateMode without a range check, so script code must pass a value
        /// that matches a RotateMode member.
        /// </summary>
        public CustomTween DoRotate(Rigidbody target, Vector3 endValue, float duration, int mode)
        {
            return new CustomTween(ShortcutExtensions.DORotate(target, endValue, duration, (RotateMode)mode));
        }

        public CustomTween DoRotate(Rigidbody target, Vector3 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DORotate(target, endValue, duration));
        }

        public CustomTween DoRotate(Transform target, Vector3 endValue, float duration, int mode)
        {
            return new CustomTween(ShortcutExtensions.DORotate(target, endValue, duration, (RotateMode)mode));
        }

        public CustomTween DoRotate(Transform target, Vector3 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DORotate(target, endValue, duration));
        }

        public CustomTween DoRotateQuaternion(Transform target, Quaternion endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DORotateQuaternion(target, endValue, duration));
        }

        /// <summary>
        /// A single float is applied to all three axes, so endValue 2 scales the transform toward
        /// (2, 2, 2).
        /// </summary>
        public CustomTween DoScale(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOScale(target, endValue, duration));
        }

        public CustomTween DoScale(Transform target, Vector3 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOScale(target, endValue, duration));
        }

        public CustomTween DoScaleX(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOScaleX(target, endValue, duration));
        }

        public CustomTween DoScaleY(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOScaleY(target, endValue, duration));
        }

        public CustomTween DoScaleZ(Transform target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOScaleZ(target, endValue, duration));
        }

        public CustomTween DoShadowStrength(Light target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOShadowStrength(target, endValue, duration));
        }

        /// <summary>
        /// Shakes move the target randomly around its current value. strength sets the maximum
        /// offset per axis, vibrato how often it changes direction, and randomness how far each
        /// direction may differ from the last; snapping rounds positions to whole numbers.
        /// </summary>
        public CustomTween DoShakePosition(Transform target, float duration, Vector3 strength, int vibrato, float randomness, bool snapping)
        {
            return new CustomTween(ShortcutExtensions.DOShakePosition(target, duration, strength, vibrato, randomness, snapping));
        }

        public CustomTween DoShakePosition(Transform target, float duration, Vector3 strength, int vibrato, float randomness)
        {
            return new CustomTween(ShortcutExtensions.DOShakePosition(target, duration, strength, vibrato, randomness));
        }

        /// <summary>
        /// The Camera overloads shake the rotation of the camera's transform; the float strength
        /// form applies one strength to every axis, while the Vector3 form sets each axis
        /// separately.
        /// </summary>
        public CustomTween DoShakeRotation(Camera target, float duration, float strength, int vibrato, float randomness)
        {
            return new CustomTween(ShortcutExtensions.DOShakeRotation(target, duration, strength, vibrato, randomness));
        }

        public CustomTween DoShakeRotation(Camera target, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOShakeRotation(target, duration));
        }

        public CustomTween DoShakeRotation(Camera target, float duration, Vector3 strength, int vibrato, float randomness)
        {
            return new CustomTween(ShortcutExtensions.DOShakeRotation(target, duration, strength, vibrato, randomness));
        }

        public CustomTween DoShakeRotation(Camera target, float duration, Vector3 strength)
        {
            return new CustomTween(ShortcutExtensions.DOShakeRotation(target, duration, strength));
        }

        public CustomTween DoShakeRotation(Transform target, float duration, float strength, int vibrato, float randomness)
        {
            return new CustomTween(ShortcutExtensions.DOShakeRotation(target, duration, strength, vibrato, randomness));
        }

        public CustomTween DoShakeRotation(Transform target, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOShakeRotation(target, duration));
        }

        public CustomTween DoShakeRotation(Transform target, float duration, Vector3 strength, int vibrato, float randomness)
        {
            return new CustomTween(ShortcutExtensions.DOShakeRotation(target, duration, strength, vibrato, randomness));
        }

        public CustomTween DoShakeRotation(Transform target, float duration, Vector3 strength)
        {
            return new CustomTween(ShortcutExtensions.DOShakeRotation(target, duration, strength));
        }

        public CustomTween DoShakeScale(Transform target, float duration, float strength, int vibrato, float randomness)
        {
            return new CustomTween(ShortcutExtensions.DOShakeScale(target, duration, strength, vibrato, randomness));
        }

        public CustomTween DoShakeScale(Transform target, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOShakeScale(target, duration));
        }

        public CustomTween DoShakeScale(Transform target, float duration, Vector3 strength, int vibrato, float randomness)
        {
            return new CustomTween(ShortcutExtensions.DOShakeScale(target, duration, strength, vibrato, randomness));
        }

        public CustomTween DoShakeScale(Transform target, float duration, Vector3 strength)
        {
            return new CustomTween(ShortcutExtensions.DOShakeScale(target, duration, strength));
        }

        /// <summary>
        /// DOSmoothRewind plays tweens back to their start at their own pace, unlike DORewind,
        /// which jumps straight to the start.
        /// </summary>
        public int DOSmoothRewind(Component target)
        {
            return ShortcutExtensions.DOSmoothRewind(target);
        }

        public int DOSmoothRewind(Material target)
        {
            return ShortcutExtensions.DOSmoothRewind(target);
        }

        public CustomTween DoTiling(Material target, Vector2 endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOTiling(target, endValue, duration));
        }

        public CustomTween DoTiling(Material target, Vector2 endValue, string property, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOTiling(target, endValue, property, duration));
        }

        /// <summary>
        /// On a TrailRenderer this animates the time property, which controls how long trail
        /// segments last.
        /// </summary>
        public CustomTween DoTime(TrailRenderer target, float endValue, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOTime(target, endValue, duration));
        }

        public int DOTogglePause(Component target)
        {
            return ShortcutExtensions.DOTogglePause(target);
        }

        public int DOTogglePause(Material target)
        {
            return ShortcutExtensions.DOTogglePause(target);
        }

        /// <summary>
        /// Sets a Vector4 shader property by name; the material must define that property for the
        /// change to be visible.
        /// </summary>
        public CustomTween DoVector(Material target, Vector4 endValue, string property, float duration)
        {
            return new CustomTween(ShortcutExtensions.DOVector(target, endValue, property, duration));
        }

        /// <summary>
        /// DOTween.To drives the widget through the getter and setter lambdas, reading and writing
        /// widget.height as ints. The tween is given no target, so the Component-based control
        /// methods in this class do not find it; it can be controlled only through the returned
        /// CustomTween.
        /// </summary>
        public CustomTween DoHieght(UIWidget widget, int endValue, float duration)
        {
            return new CustomTween(DOTween.To(() => { return widget.height; }, x => { widget.height = x; }, endValue, duration));
        }

        /// <summary>
        /// Both script tables' points are passed to the array overload as the two paths.
        /// </summary>
        public CustomTween DoCombinationPath(Transform target, LuaTable path1, float duration1, LuaTable path2, float duration2, LuaFunction onComplete)
        {
            // Both tables are converted before any tween starts, so the second path's points are
            // fixed at call time.
            Vector3[] p1 = LuaFramework.Util.LuaTableToVector3s(path1);
            Vector3[] p2 = LuaFramework.Util.LuaTableToVector3s(path2);
            return DoCombinationPath(target, p1, duration1, p2, duration2, onComplete);
        }

        /// <summary>
        /// The first path runs with a linear ease and the same look-ahead as DoPath2. When it
        /// completes, a second DOPath tween is created, and that one starts from wherever the
        /// transform is at that moment. Neither call passes a path type, so both use DOTween's
        /// default rather than the Catmull-Rom curve of DoPath. The returned CustomTween wraps only
        /// the first tween, so pausing or killing through it does not reach the second once it has
        /// started. Killing the first early stops the chain and onComplete never runs.
        /// </summary>
        public CustomTween DoCombinationPath(Transform target, Vector3[] path1, float duration1, Vector3[] path2, float duration2, LuaFunction onComplete)
        {
            Tweener tween = ShortcutExtensions.DOPath(target, path1, duration1).SetEase(Ease.Linear).SetLookAt(0.01f, Vector3.left).OnComplete(delegate
            {
                ShortcutExtensions.DOPath(target, path2, duration2).SetEase(Ease.Linear).SetLookAt(0.01f, Vector3.left).OnComplete(delegate
                {
                    // The script callback fires only after the second path completes; completion
                    // of the first path alone never reaches the script.
                    onComplete.Call();
                });
            });

            return new CustomTween(tween);
        }
    }
}
