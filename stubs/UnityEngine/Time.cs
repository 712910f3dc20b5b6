// Stand-in for the Unity engine: Time (advanced by Player.Step).
namespace UnityEngine
{
    public static class Time
    {
        internal static float frameDelta, fixedTime_, time_, realTime;
        internal static int frame;
        internal static bool inFixed;
        public static float time => inFixed ? fixedTime_ : time_;
        public static float deltaTime => inFixed ? fixedDeltaTime : frameDelta;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float realtimeSinceStartup => realTime;
        internal static int frameCount => frame;

        internal static void Reset()
        {
            frameDelta = fixedTime_ = time_ = realTime = 0f;
            frame = 0; inFixed = false; timeScale = 1f; fixedDeltaTime = 0.02f;
        }
        internal static void Advance(float dt)
        {
            frame++;
            // Real time grows only by each host step, not by the wall clock as in Unity.
            realTime += dt;
            frameDelta = dt * timeScale;
            time_ += frameDelta;
        }
    }
}
