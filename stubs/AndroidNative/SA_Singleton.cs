// Stand-in for the Android native plug-in's singleton base: one component on its own GameObject,
// made on first use and made again if that object has been destroyed.
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T m_Instance;

	public static T instance
	{
		get
		{
			// Object == treats a destroyed object as null, as Unity does.
			if (m_Instance == null)
			{
				m_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return m_Instance;
		}
	}

	public static T Instance
	{
		get { return instance; }
	}
}
