// Stand-in for the Spine runtime: only the delegate types that DelegateFactory names (no Spine animation here).
namespace Spine
{
    public partial class AnimationState
    {
        public delegate void TrackEntryDelegate();
        public delegate void TrackEntryEventDelegate();
    }
}

namespace Spine.Unity
{
    public delegate void MeshGeneratorDelegate();
    public delegate void UpdateBonesDelegate();

    public partial class SkeletonRenderer
    {
        public delegate void SkeletonRendererDelegate();
        public delegate void InstructionDelegate();
    }
}
