// Stand-in for the Unity engine (UnityEngine.Time): time moves by a fixed step each frame (EngineLoop.Frame);
// inside FixedUpdate, deltaTime is fixedDeltaTime.
namespace UnityEngine
{
	public static class Time
	{
		static double elapsed;
		static double unscaledElapsed;
		static float step;
		internal static bool inFixedStep;

		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; private set; }

		public static float deltaTime
		{
			get { return inFixedStep ? fixedDeltaTime : step * timeScale; }
		}

		public static float unscaledDeltaTime
		{
			get { return step; }
		}

		public static float realtimeSinceStartup
		{
			// Here this is the sum of the frame steps given to Advance, not wall-clock time as in
			// Unity.
			get { return (float)unscaledElapsed; }
		}

		internal static double timeExact
		{
			get { return elapsed; }
		}

		internal static void Advance(float frameStep)
		{
			step = frameStep;
			elapsed += frameStep * timeScale;
			unscaledElapsed += frameStep;
			frameCount++;
		}

		internal static void Reset()
		{
			elapsed = 0;
			unscaledElapsed = 0;
			step = 0;
			frameCount = 0;
			timeScale = 1f;
			fixedDeltaTime = 0.02f;
			inFixedStep = false;
		}
	}
}
