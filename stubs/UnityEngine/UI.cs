// Stand-in for Unity's UI and scene manager (not Unity's code): pictures, texts and buttons hold what
// the game sets; a scene that loads is printed.
namespace UnityEngine.UI {
public class Image : Component {
    public Sprite sprite;
}
public class Text : Component {
    public string text="";
    public int fontSize=14;
}
public class Button : Component {
}
}
namespace UnityEngine.SceneManagement {
public class SceneManager {
    public static void LoadScene(string sceneName){Debug.Log("SceneManager.LoadScene "+sceneName);}
}
}
