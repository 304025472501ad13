// Stands in for the odd engine types that src names without using their members: ParticleSystem (a pool's spawn
// result) and the UnityEngine.EventSystems namespace (opened by DelegateFactory).
namespace UnityEngine
{
    public partial class ParticleSystem : Component { }
}

namespace UnityEngine.EventSystems
{
    public partial class EventSystem : MonoBehaviour { }
}
