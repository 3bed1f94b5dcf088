using System;
using UnityEngine;

/// <summary>
/// The outfit carousel's scene objects: the backdrop and one object per gran outfit.
/// </summary>
[Serializable]
public class GranRunCharacters
{
	public GameObject Back;
	public GameObject GranOriginal;
	public GameObject GranWonder;
	public GameObject GranZombie;
	public GameObject GranHippy;
	public GameObject GranBanana;
	public GameObject GranPanda;
	public GameObject GranGirl;
	public GameObject GranNinja;
	public GameObject GranDino;
	public GameObject GranPenguin;

	/// <summary>
	/// Hides every gran. The backdrop is left as it is; callers hide it themselves.
	/// </summary>
	public void Deactivate()
	{
		GameObject[] grans = { GranOriginal, GranWonder, GranZombie, GranHippy, GranBanana,
			GranPanda, GranGirl, GranNinja, GranDino, GranPenguin };
		foreach (GameObject gran in grans)
		{
			if (gran != null)
			{
				gran.SetActiveRecursively(false);
			}
		}
	}
}
