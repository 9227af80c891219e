// A plain stand-in for Unity's scene manager: the host builds each scene.
using System;

namespace UnityEngine.SceneManagement;

public record struct Scene(string name);

public static class SceneManager
{
    private static Scene s_active;

    public static event Action<Scene> sceneLoaded;

    public static Scene GetActiveScene() => s_active;

    public static void LoadScene(string name)
    {
        GameObject.s_scene.FindAll(loaded => !loaded.m_kept).ForEach(Object.Destroy);
        s_active = new Scene(name);
        sceneLoaded?.Invoke(s_active);
    }
}
