// Stand-in for the JPush push-service binding: there is no push service here, so it only keeps the callback object's name.
namespace JPush
{
    public static class JPushBinding
    {
        /// <summary>The GameObject the push service would send its callbacks to.</summary>
        public static string GameObjectName { get; private set; }

        public static void Init(string gameObjectName)
        {
            GameObjectName = gameObjectName;
        }
    }
}
