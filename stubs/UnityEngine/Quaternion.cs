// Stand-in for the Unity engine (UnityEngine.Quaternion): a rotation, kept plainly as Euler angles.
namespace UnityEngine
{
	public struct Quaternion
	{
		Vector3 euler;

		public static Quaternion identity { get { return new Quaternion(); } }

		public static Quaternion Euler(Vector3 euler)
		{
			var q = new Quaternion();
			q.euler = euler;
			return q;
		}

		public Vector3 eulerAngles
		{
			get { return euler; }
			set { euler = value; }
		}
	}
}
