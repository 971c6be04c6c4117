namespace Google2u
{
	/// <summary>
	/// A generated table.
	/// </summary>
	public interface IGoogle2uDB
	{
	}
}
