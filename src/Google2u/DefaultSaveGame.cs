using System.Collections.Generic;

namespace Google2u
{
	public sealed class DefaultSaveGame : IGoogle2uDB
	{
		public static DefaultSaveGame Instance
		{
			get { return NestedDefaultSaveGame.instance; }
		}

		public List<DefaultSaveGameRow> Rows = new List<DefaultSaveGameRow>();

		private class NestedDefaultSaveGame
		{
			internal static readonly DefaultSaveGame instance = new DefaultSaveGame();
		}

		private DefaultSaveGame()
		{
			// Resources are hard currency, soft currency; the first staff pair flies the first airplane.
			// ID, Resources, StartingCity, Items, Parts, Cities, Staff, Airplanes
			Rows.Add(new DefaultSaveGameRow("S1", "20,1000", "1", "1,2|6,1", "2,1", "1", "1|2", "1"));
		}
	}
}
