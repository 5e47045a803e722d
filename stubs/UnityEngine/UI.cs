// Stand-in for Unity's UI components: plain state that a run can read back.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class Image : MonoBehaviour { public float fillAmount = 1f; public Sprite sprite; }
    public class Toggle : MonoBehaviour { public bool isOn; }
}
