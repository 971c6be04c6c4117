// Stand-in for the TinyRoar framework (TinyRoar.Framework.Singleton<T>): one shared instance of T.
namespace TinyRoar.Framework
{
	public class Singleton<T> where T : class, new()
	{
		private static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
					instance = new T();
				return instance;
			}
		}
	}
}
