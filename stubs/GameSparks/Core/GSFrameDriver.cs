// Stand-in for the GameSparks client SDK's hidden per-frame object: drives GS (availability, answers) on the main thread.
using UnityEngine;

namespace GameSparks.Core
{
	internal class GSFrameDriver : MonoBehaviour
	{
		private void Update()
		{
			GS.Tick();
		}
	}
}
