// Replaces the Zenject library (Zenject.ITickable): Tick() is called by the composition root every frame.
namespace Zenject
{
	public interface ITickable
	{
		void Tick();
	}
}
