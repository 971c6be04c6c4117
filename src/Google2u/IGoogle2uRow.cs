namespace Google2u
{
	/// <summary>
	/// A row of a generated table.
	/// </summary>
	public interface IGoogle2uRow
	{
	}
}
