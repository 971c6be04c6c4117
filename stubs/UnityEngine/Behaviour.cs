// Stand-in for the Unity engine (UnityEngine.Behaviour): a component that can be enabled or disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
					return;
				m_enabled = value;
				EnabledChanged();
			}
		}

		internal virtual void EnabledChanged()
		{
		}
	}
}
