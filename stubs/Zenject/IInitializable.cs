// Replaces the Zenject library (Zenject.IInitializable): Initialize() is called once by the composition root after injection.
namespace Zenject
{
	public interface IInitializable
	{
		void Initialize();
	}
}
