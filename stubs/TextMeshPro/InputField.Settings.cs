// Part of the TextMesh Pro stand-in: the input field, which keeps its text.
using UnityEngine.UI;

namespace TMPro
{
    public partial class TMP_InputField : Selectable
    {
        public string text = "";
    }
}
