// Stand-in for TextMeshPro (TMPro), a text asset: holds the text and draws nothing.
namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour { public string text; }
    public class TextMeshPro : TMP_Text { }
}
