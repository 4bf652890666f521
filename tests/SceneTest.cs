using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-in's scene and PlayerPrefs are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with an empty scene and no PlayerPrefs, builds its scene in code and sends the
/// scripts their messages as the engine would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        SceneManager.LoadScene("test");
        PlayerPrefs.DeleteAll();
    }

    protected static GameObject Make(string name, float x = 0, float y = 0)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }
}
