using UnityEngine;

namespace Zendenor.Services
{
	/// <summary>
	/// A friend of the signed-in player on the platform's game service.
	/// </summary>
	public class SocialFriend
	{
		public string Id { get; set; }
		public string Name { get; set; }
		public Texture2D Picture { get; set; }
	}
}
