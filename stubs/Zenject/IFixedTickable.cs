// Replaces the Zenject library (Zenject.IFixedTickable): FixedTick() is called by the composition root every fixed step.
namespace Zenject
{
	public interface IFixedTickable
	{
		void FixedTick();
	}
}
