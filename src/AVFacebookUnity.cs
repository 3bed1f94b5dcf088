/*
 * Abstract Unity component declaring Facebook actions, reached through a static instance created
 * on first access.
 */
using UnityEngine;

public abstract class AVFacebookUnity : MonoBehaviour {
	public static string AppID = string.Empty;
	public static AVFacebookUnity Instance {
		get{ 
			if (m_Instance == null) {
				// Adds the editor implementation to a new GameObject, so the first access must run
				// on Unity's main thread.
				m_Instance  = (new GameObject()).AddComponent<AVFacebookUnityEditor>();
			}
			return m_Instance;
		}
	}
	
	private static AVFacebookUnity m_Instance;
	
	public abstract string AddLink();
	public abstract void CovertPost(string msg);
	public abstract bool IsLoggedIn();
	public abstract void Like();
	public abstract void Login();
	public abstract void PostMessage(string msg);
	public abstract void PostScore(int score);
}
