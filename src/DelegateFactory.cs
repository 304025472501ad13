/*
 * Keeps a shared table that maps a delegate Type to a creator function, which turns a
 * pointer-sized handle into a Delegate. The table is public and static, so all callers read and
 * write the same entries for as long as the class is loaded. The class also declares one static
 * field for each supported delegate type. These cover System, UnityEngine, tweening, UI, socket
 * and Spine callbacks. Init is the entry point, and it only forwards to Register.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using UnityEngine;
using Spine;
using Spine.Unity;
using UnityEngine.EventSystems;
using Jalnetix.Net;

public partial class DelegateFactory
{
    /// <summary>
    /// Keys are exact delegate Types, so Action&lt;int&gt; and Action&lt;float&gt; need separate
    /// entries, and looking up a type with no entry finds nothing. Dictionary is not synchronized,
    /// so writes from several threads at once need outside locking. Adding a second entry for the
    /// same Type with Add throws ArgumentException.
    /// </summary>
    public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();

    /// <summary>
    /// The only instance of the class. It is created once by the static field initializer and is
    /// private, so it is reachable only from inside the class.
    /// </summary>
    static DelegateFactory factory = new DelegateFactory();



    /// <summary>
    /// Every table entry has this shape: it takes a handle and returns a Delegate. Nothing here
    /// checks that the returned delegate's runtime type matches the Type it is stored under.
    /// </summary>
    public delegate Delegate DelegateCreate(IntPtr func);

    /// <summary>
    /// Each field name spells out its delegate type, with dots and generic brackets turned into
    /// underscores and C# aliases used for primitives. For example,
    /// System.Predicate&lt;System.Int32&gt; becomes System_Predicate_int, and Func&lt;DataBase,
    /// Int32, Int32&gt; becomes System_Func_DataBase_int_int. No field has an initializer, so each
    /// one stays null until it is assigned.
    /// </summary>
    static System.Action System_Action;
    static UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction;
    static System.Predicate<System.Int32> System_Predicate_int;
    static System.Action<System.Int32> System_Action_int;
    static System.Comparison<System.Int32> System_Comparison_int;
    static System.Func<System.Int32, System.Int32> System_Func_int_int;
    /// <summary>
    /// Tween completion callbacks, in a plain form and a form that takes a float.
    /// </summary>
    static DG.Tweening.TweenCallback DG_Tweening_TweenCallback;
    static DG.Tweening.TweenCallback<System.Single> DG_Tweening_TweenCallback_float;
    /// <summary>
    /// Getter and setter fields come in pairs, one pair per value type: float, double, int, uint,
    /// long, ulong, string, then the Unity Vector2, Vector3, Vector4, Quaternion, Color, Rect and
    /// RectOffset types.
    /// </summary>
    static DG.Tweening.Core.DOGetter<System.Single> DG_Tweening_Core_DOGetter_float;
    static DG.Tweening.Core.DOSetter<System.Single> DG_Tweening_Core_DOSetter_float;
    static DG.Tweening.Core.DOGetter<System.Double> DG_Tweening_Core_DOGetter_double;
    static DG.Tweening.Core.DOSetter<System.Double> DG_Tweening_Core_DOSetter_double;
    static DG.Tweening.Core.DOGetter<System.Int32> DG_Tweening_Core_DOGetter_int;
    static DG.Tweening.Core.DOSetter<System.Int32> DG_Tweening_Core_DOSetter_int;
    static DG.Tweening.Core.DOGetter<System.UInt32> DG_Tweening_Core_DOGetter_uint;
    static DG.Tweening.Core.DOSetter<System.UInt32> DG_Tweening_Core_DOSetter_uint;
    static DG.Tweening.Core.DOGetter<System.Int64> DG_Tweening_Core_DOGetter_long;
    static DG.Tweening.Core.DOSetter<System.Int64> DG_Tweening_Core_DOSetter_long;
    static DG.Tweening.Core.DOGetter<System.UInt64> DG_Tweening_Core_DOGetter_ulong;
    static DG.Tweening.Core.DOSetter<System.UInt64> DG_Tweening_Core_DOSetter_ulong;
    static DG.Tweening.Core.DOGetter<System.String> DG_Tweening_Core_DOGetter_string;
    static DG.Tweening.Core.DOSetter<System.String> DG_Tweening_Core_DOSetter_string;
    static DG.Tweening.Core.DOGetter<UnityEngine.Vector2> DG_Tweening_Core_DOGetter_UnityEngine_Vector2;
    static DG.Tweening.Core.DOSetter<UnityEngine.Vector2> DG_Tweening_Core_DOSetter_UnityEngine_Vector2;
    static DG.Tweening.Core.DOGetter<UnityEngine.Vector3> DG_Tweening_Core_DOGetter_UnityEngine_Vector3;
    static DG.Tweening.Core.DOSetter<UnityEngine.Vector3> DG_Tweening_Core_DOSetter_UnityEngine_Vector3;
    static DG.Tweening.Core.DOGetter<UnityEngine.Vector4> DG_Tweening_Core_DOGetter_UnityEngine_Vector4;
    static DG.Tweening.Core.DOSetter<UnityEngine.Vector4> DG_Tweening_Core_DOSetter_UnityEngine_Vector4;
    static DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> DG_Tweening_Core_DOGetter_UnityEngine_Quaternion;
    static DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> DG_Tweening_Core_DOSetter_UnityEngine_Quaternion;
    static DG.Tweening.Core.DOGetter<UnityEngine.Color> DG_Tweening_Core_DOGetter_UnityEngine_Color;
    static DG.Tweening.Core.DOSetter<UnityEngine.Color> DG_Tweening_Core_DOSetter_UnityEngine_Color;
    static DG.Tweening.Core.DOGetter<UnityEngine.Rect> DG_Tweening_Core_DOGetter_UnityEngine_Rect;
    static DG.Tweening.Core.DOSetter<UnityEngine.Rect> DG_Tweening_Core_DOSetter_UnityEngine_Rect;
    static DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> DG_Tweening_Core_DOGetter_UnityEngine_RectOffset;
    static DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> DG_Tweening_Core_DOSetter_UnityEngine_RectOffset;
    /// <summary>
    /// Engine-level callbacks for camera events, log messages, the advertising identifier and
    /// streamed audio reading and seeking.
    /// </summary>
    static UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback;
    static UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback;
    static UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback;
    static UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback;
    static UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback;
    /// <summary>
    /// Event delegates for UI listeners, panels, widgets, grids, inputs and toggles, each typed by
    /// the nested delegate its owning class declares.
    /// </summary>
    static UIEventListener.VoidDelegate UIEventListener_VoidDelegate;
    static UIEventListener.BoolDelegate UIEventListener_BoolDelegate;
    static UIEventListener.FloatDelegate UIEventListener_FloatDelegate;
    static UIEventListener.VectorDelegate UIEventListener_VectorDelegate;
    static UIEventListener.ObjectDelegate UIEventListener_ObjectDelegate;
    static UIEventListener.KeyCodeDelegate UIEventListener_KeyCodeDelegate;
    static UIPanel.OnGeometryUpdated UIPanel_OnGeometryUpdated;
    static UIPanel.OnClippingMoved UIPanel_OnClippingMoved;
    static UIWidget.OnDimensionsChanged UIWidget_OnDimensionsChanged;
    static UIWidget.OnPostFillCallback UIWidget_OnPostFillCallback;
    static UIDrawCall.OnRenderCallback UIDrawCall_OnRenderCallback;
    static UIWidget.HitCheck UIWidget_HitCheck;
    static UIGrid.OnReposition UIGrid_OnReposition;
    /// <summary>
    /// A Transform comparison, kept as its own field because its generic argument differs from the
    /// Int32 comparison declared above.
    /// </summary>
    static System.Comparison<UnityEngine.Transform> System_Comparison_UnityEngine_Transform;
    static UIInput.OnValidate UIInput_OnValidate;
    static UIScrollView.OnDragNotification UIScrollView_OnDragNotification;
    static UIToggle.Validate UIToggle_Validate;
    static UIProgressBar.OnDragFinished UIProgressBar_OnDragFinished;
    /// <summary>
    /// Input hooks and event delegates nested in UICamera, covering key, axis, touch, screen resize
    /// and control scheme callbacks.
    /// </summary>
    static UICamera.GetKeyStateFunc UICamera_GetKeyStateFunc;
    static UICamera.GetAxisFunc UICamera_GetAxisFunc;
    static UICamera.GetAnyKeyFunc UICamera_GetAnyKeyFunc;
    static UICamera.OnScreenResize UICamera_OnScreenResize;
    static UICamera.OnCustomInput UICamera_OnCustomInput;
    static UICamera.OnSchemeChange UICamera_OnSchemeChange;
    static UICamera.VoidDelegate UICamera_VoidDelegate;
    static UICamera.BoolDelegate UICamera_BoolDelegate;
    static UICamera.FloatDelegate UICamera_FloatDelegate;
    static UICamera.VectorDelegate UICamera_VectorDelegate;
    static UICamera.ObjectDelegate UICamera_ObjectDelegate;
    static UICamera.KeyCodeDelegate UICamera_KeyCodeDelegate;
    static UICamera.MoveDelegate UICamera_MoveDelegate;
    static UICamera.GetTouchCountCallback UICamera_GetTouchCountCallback;
    static UICamera.GetTouchCallback UICamera_GetTouchCallback;
    static UITable.OnReposition UITable_OnReposition;
    /// <summary>
    /// Callbacks carrying app data: notifications, a DataBase/int function, a socket handler and
    /// message details.
    /// </summary>
    static System.Action<NotiData> System_Action_NotiData;
    static EventDelegate.Callback EventDelegate_Callback;
    static DG.Tweening.EaseFunction DG_Tweening_EaseFunction;
    static System.Func<DataBase, Int32, Int32> System_Func_DataBase_int_int;
    static ClientSocket.delegateHandler ClientSocket_delegateHandler;
    static System.Action<MessageDetails> System_Action_MessageDetails;
    /// <summary>
    /// Spine animation-state track delegates and skeleton rendering, mesh, instruction and bone
    /// update delegates.
    /// </summary>
    static Spine.AnimationState.TrackEntryDelegate Spine_AnimationState_TrackEntryDelegate;
    static Spine.AnimationState.TrackEntryEventDelegate Spine_AnimationState_TrackEntryEventDelegate;
    static Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate Spine_Unity_SkeletonRenderer_SkeletonRendererDelegate;
    static Spine.Unity.MeshGeneratorDelegate Spine_Unity_MeshGeneratorDelegate;
    static Spine.Unity.SkeletonRenderer.InstructionDelegate Spine_Unity_SkeletonRenderer_InstructionDelegate;
    static Spine.Unity.UpdateBonesDelegate Spine_Unity_UpdateBonesDelegate;

    /// <summary>
    /// Entry point for filling the table; whatever Register adds is what later lookups in dict can
    /// find.
    /// </summary>
    static public void Init()
    {
        Register();
    }
}
