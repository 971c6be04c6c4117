using System;

namespace Zendenor
{
	/// <summary>
	/// A player's data that a saver loads and saves, stamped with the time of its last update.
	/// </summary>
	public interface IPlayerData : IDataObject
	{
		double UpdateTime { get; }
		int SaveRate { get; set; }

		void Load(Action<bool> callback);
		void Save(Action<bool> callback);
	}
}
