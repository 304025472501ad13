using UnityEngine;
using LuaFramework;

/// <summary>
/// SceneInit adds it to the persistent "GameManager" object. It puts the framework's managers on
/// that same object as soon as it is added, and hands AppView the update messages.
/// </summary>
public class Main : MonoBehaviour
{
    void Awake()
    {
        AppFacade facade = AppFacade.Instance;
        AppView.Register(facade);
        facade.AddManager(gameObject.AddComponent<LuaManager>());
        facade.AddManager(gameObject.AddComponent<ThreadManager>());
        facade.AddManager(gameObject.AddComponent<ResourceManager>());
        facade.AddManager(gameObject.AddComponent<PanelManager>());
        facade.AddManager(gameObject.AddComponent<SoundManager>());
        facade.AddManager(gameObject.AddComponent<GameManager>());
    }
}
