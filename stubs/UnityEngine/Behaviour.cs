// Stand-in for UnityEngine's Behaviour (the engine is not available here): a component that can be
// switched off; turning enabled on or off on a live object sends OnEnable / OnDisable.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		[SerializeField]
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				Engine.Sync(this);
			}
		}

		internal override bool IsEnabled { get { return m_Enabled; } }
	}
}
