// Stand-in for Stan's Assets' Android Native plug-in (SA_Singleton<T>): one shared instance of T.
public class SA_Singleton<T> where T : class, new()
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
