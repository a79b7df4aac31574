using UnityEngine;

/// <summary>
/// SEI App scene director. This interface handles the app's scene loading.
/// </summary>
public interface SEIAppSceneDirector {
	/// <summary>
	/// Loads the scene with the specified name.
	/// </summary>
	/// <param name="sceneName">Scene name.</param>
	void LoadScene(string sceneName);

}
