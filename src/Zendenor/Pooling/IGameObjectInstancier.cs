namespace Zendenor.Pooling
{
	/// <summary>
	/// Makes the objects of a pool.
	/// </summary>
	public interface IGameObjectInstancier<T>
	{
		T Create();
	}
}
