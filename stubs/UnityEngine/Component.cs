// Stand-in for UnityEngine's Component (the engine is not available here): a part of a GameObject,
// with the shortcuts to its object, transform, collider and audio source.

namespace UnityEngine
{
	public class Component : Object
	{
		internal bool awoken, live, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject is null ? null : gameObject.transform; } }

		public override string name
		{
			get { return gameObject is null ? base.name : gameObject.name; }
			set
			{
				if (gameObject is null)
					base.name = value;
				else
					gameObject.name = value;
			}
		}

		public Collider collider { get { return GetComponent<Collider>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		/// <summary>Whether the component itself is switched on (Behaviours have enabled).</summary>
		internal virtual bool IsEnabled { get { return true; } }

		/// <summary>Called by the engine when the component becomes live (before OnEnable).</summary>
		internal virtual void Enabled()
		{
		}

		/// <summary>The text the host shows for this component's object (tk2dTextMesh), or null.</summary>
		internal virtual string HostText()
		{
			return null;
		}

		/// <summary>The sprite name the host shows for this component's object (tk2dSprite), or null.</summary>
		internal virtual string HostSprite()
		{
			return null;
		}
	}
}
