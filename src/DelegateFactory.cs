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
    /// Maps each delegate type to the factory that builds an instance of it around a script
    /// function handle. Keyed by Type, so each delegate type has at most one factory; adding a
    /// second entry for the same key through Add throws.
    /// </summary>
    public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type, DelegateCreate>();

    static DelegateFactory factory = new DelegateFactory();



    /// <summary>
    /// Signature every factory in dict must follow: it takes the native handle of a script function
    /// and returns a delegate of the type it was registered under, which callers must cast to that
    /// type.
    /// </summary>
    public delegate Delegate DelegateCreate(IntPtr func);

    /// <summary>
    /// Each field below holds one concrete delegate type, one per type. Several share a shape, such
    /// as the DOGetter and DOSetter pairs per value type, yet remain distinct types that cannot be
    /// assigned to each other, so each needs its own entry.
    /// </summary>
    static System.Action gm;
    static UnityEngine.Events.UnityAction gn;
    static System.Predicate<System.Int32> gp;
    static System.Action<System.Int32> gq;
    static System.Comparison<System.Int32> gr;
    static System.Func<System.Int32, System.Int32> gs;
    static DG.Tweening.TweenCallback gt;
    static DG.Tweening.TweenCallback<System.Single> gu;
    static DG.Tweening.Core.DOGetter<System.Single> gv;
    static DG.Tweening.Core.DOSetter<System.Single> gw;
    static DG.Tweening.Core.DOGetter<System.Double> gx;
    static DG.Tweening.Core.DOSetter<System.Double> gy;
    static DG.Tweening.Core.DOGetter<System.Int32> gz;
    static DG.Tweening.Core.DOSetter<System.Int32> ha;
    static DG.Tweening.Core.DOGetter<System.UInt32> hb;
    static DG.Tweening.Core.DOSetter<System.UInt32> hc;
    static DG.Tweening.Core.DOGetter<System.Int64> he;
    static DG.Tweening.Core.DOSetter<System.Int64> hf;
    static DG.Tweening.Core.DOGetter<System.UInt64> hg;
    static DG.Tweening.Core.DOSetter<System.UInt64> hh;
    static DG.Tweening.Core.DOGetter<System.String> hi;
    static DG.Tweening.Core.DOSetter<System.String> hj;
    static DG.Tweening.Core.DOGetter<UnityEngine.Vector2> hk;
    static DG.Tweening.Core.DOSetter<UnityEngine.Vector2> hl;
    static DG.Tweening.Core.DOGetter<UnityEngine.Vector3> hm;
    static DG.Tweening.Core.DOSetter<UnityEngine.Vector3> hn;
    static DG.Tweening.Core.DOGetter<UnityEngine.Vector4> ho;
    static DG.Tweening.Core.DOSetter<UnityEngine.Vector4> hq;
    static DG.Tweening.Core.DOGetter<UnityEngine.Quaternion> hr;
    static DG.Tweening.Core.DOSetter<UnityEngine.Quaternion> hs;
    static DG.Tweening.Core.DOGetter<UnityEngine.Color> ht;
    static DG.Tweening.Core.DOSetter<UnityEngine.Color> hu;
    static DG.Tweening.Core.DOGetter<UnityEngine.Rect> hv;
    static DG.Tweening.Core.DOSetter<UnityEngine.Rect> hw;
    static DG.Tweening.Core.DOGetter<UnityEngine.RectOffset> hx;
    static DG.Tweening.Core.DOSetter<UnityEngine.RectOffset> hy;
    static UnityEngine.Camera.CameraCallback hz;
    static UnityEngine.Application.LogCallback ie;
    static UnityEngine.Application.AdvertisingIdentifierCallback ig;
    static UnityEngine.AudioClip.PCMReaderCallback ih;
    static UnityEngine.AudioClip.PCMSetPositionCallback ii;
    static UIEventListener.VoidDelegate ij;
    static UIEventListener.BoolDelegate ik;
    static UIEventListener.FloatDelegate il;
    static UIEventListener.VectorDelegate im;
    static UIEventListener.ObjectDelegate iq;
    static UIEventListener.KeyCodeDelegate ir;
    static UIPanel.OnGeometryUpdated it;
    static UIPanel.OnClippingMoved iu;
    static UIWidget.OnDimensionsChanged iv;
    static UIWidget.OnPostFillCallback iw;
    static UIDrawCall.OnRenderCallback ix;
    static UIWidget.HitCheck iy;
    static UIGrid.OnReposition iz;
    static System.Comparison<UnityEngine.Transform> ja;
    static UIInput.OnValidate jb;
    static UIScrollView.OnDragNotification jc;
    static UIToggle.Validate jd;
    static UIProgressBar.OnDragFinished je;
    static UICamera.GetKeyStateFunc jf;
    static UICamera.GetAxisFunc jg;
    static UICamera.GetAnyKeyFunc jh;
    static UICamera.OnScreenResize ji;
    static UICamera.OnCustomInput jj;
    static UICamera.OnSchemeChange jk;
    static UICamera.VoidDelegate jl;
    static UICamera.BoolDelegate jm;
    static UICamera.FloatDelegate jn;
    static UICamera.VectorDelegate jo;
    static UICamera.ObjectDelegate jp;
    static UICamera.KeyCodeDelegate jq;
    static UICamera.MoveDelegate jr;
    static UICamera.GetTouchCountCallback js;
    static UICamera.GetTouchCallback jt;
    static UITable.OnReposition ju;
    static System.Action<NotiData> jv;
    static EventDelegate.Callback jw;
    static DG.Tweening.EaseFunction jx;
    static System.Func<DataBase, Int32, Int32> jy;
    static ClientSocket.delegateHandler jz;
    static System.Action<MessageDetails> ka;
    static Spine.AnimationState.TrackEntryDelegate kb;
    static Spine.AnimationState.TrackEntryEventDelegate kc;
    static Spine.Unity.SkeletonRenderer.SkeletonRendererDelegate kd;
    static Spine.Unity.MeshGeneratorDelegate ke;
    static Spine.Unity.SkeletonRenderer.InstructionDelegate kf;
    static Spine.Unity.UpdateBonesDelegate kg;

    /// <summary>
    /// Must run before any script asks for a delegate, since lookups in dict find nothing until
    /// Register has filled it. Calling it a second time re-runs Register against the same static
    /// dictionary.
    /// </summary>
    static public void Init()
    {
        Register();
    }
}
