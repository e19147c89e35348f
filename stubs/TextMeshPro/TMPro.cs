// Stand-in for TextMesh Pro (TMPro): text components that keep the text set on them.
using UnityEngine.UI;

namespace TMPro
{
    public partial class TMP_Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public void SetText(string value) { text = value; }
    }
    public partial class TextMeshProUGUI : TMP_Text { }
    public partial class TextMeshPro : TMP_Text { }
}
