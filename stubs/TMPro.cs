// Stand-in for TextMesh Pro: a text label.
namespace TMPro;

public class TMP_Text
{
    public string text;
}
