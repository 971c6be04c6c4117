// Stand-in for Stan's Assets' iOS Native plug-in (ISN_Singleton<T>): one shared instance of T.
public class ISN_Singleton<T> where T : class, new()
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
