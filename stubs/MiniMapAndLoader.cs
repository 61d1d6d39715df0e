// Stand-in for the minimap asset and the scene-loader asset (not rebuilt): a map item whose icon can
// be hidden, and a loader that loads a scene by name.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	public GameObject icon;

	public void HideItem()
	{
		if (icon != null) icon.SetActive(false);
	}
}

public class bl_SceneLoaderUtils
{
	public static readonly bl_SceneLoaderUtils GetLoader = new bl_SceneLoaderUtils();
	public void LoadLevel(string sceneName) => Application.LoadLevel(sceneName);
}

namespace bl_SceneLoader.SceneLoading { }
