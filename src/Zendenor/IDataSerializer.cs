namespace Zendenor
{
	/// <summary>
	/// Turns an IDataObject into a T and back.
	/// </summary>
	public interface IDataSerializer<T>
	{
	}
}
