// What the start does for click, tap, drag and screen: finds objects by name or path and plays the
// engine's input and display parts for them.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static class Commands
    {
        /// <summary>The first active GameObject named NAME, or whose path ends with the path NAME.</summary>
        public static GameObject Find(string name)
        {
            return Engine.AllGameObjects().FirstOrDefault(g => g.activeInHierarchy
                && (g.name == name || (name.Contains("/") && ("/" + Engine.PathOf(g)).EndsWith("/" + name))));
        }

        public static bool Click(string name)
        {
            GameObject g = Find(name);
            if (g == null) return false;
            PointerEventData data = new PointerEventData { pointerPress = g };
            EventSystem.pointerOverUI = true;
            Engine.Execute(() =>
            {
                foreach (IPointerDownHandler h in g.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
                foreach (IPointerUpHandler h in g.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
                foreach (IPointerClickHandler h in g.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
                Button button = g.GetComponent<Button>();
                if (button != null && Interactable(button)) button.onClick.Invoke();
            });
            Engine.Frame();
            EventSystem.pointerOverUI = false;
            return true;
        }

        public static bool Tap(string name)
        {
            GameObject g = Find(name);
            Camera camera = Camera.main;
            if (g == null || camera == null) return false;
            Vector3 point = camera.WorldToScreenPoint(g.transform.position);
            Input.MouseDown(point);
            Engine.Frame();
            Input.MouseUp(point);
            Engine.Frame();
            return true;
        }

        /// <summary>One finger down at (x, y) for a frame, moved by (dx, dy) over five frames, then lifted.</summary>
        public static void Drag(float x, float y, float dx, float dy)
        {
            Touch touch = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began };
            Input.SetTouches(touch);
            Engine.Frame();
            for (int i = 1; i <= 5; i++)
            {
                Vector2 next = new Vector2(x + dx * i / 5f, y + dy * i / 5f);
                touch.deltaPosition = next - touch.position;
                touch.position = next;
                touch.phase = TouchPhase.Moved;
                Input.SetTouches(touch);
                Engine.Frame();
            }
            touch.phase = TouchPhase.Ended;
            touch.deltaPosition = Vector2.zero;
            Input.SetTouches(touch);
            Engine.Frame();
            Input.SetTouches();
        }

        /// <summary>One finger down at (x, y) for a frame, kept still for the given seconds, then lifted.</summary>
        public static void Hold(float x, float y, float seconds)
        {
            Touch touch = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began };
            Input.SetTouches(touch);
            Engine.Frame();
            touch.phase = TouchPhase.Stationary;
            Input.SetTouches(touch);
            Engine.Run(seconds);
            touch.phase = TouchPhase.Ended;
            Input.SetTouches(touch);
            Engine.Frame();
            Input.SetTouches();
        }

        /// <summary>Types TEXT into the input field NAME: its text is set, then its change and end-of-edit events are raised.</summary>
        public static bool Type(string name, string text)
        {
            GameObject g = Find(name);
            TMPro.TMP_InputField field = g == null ? null : g.GetComponent<TMPro.TMP_InputField>();
            if (field == null || !Interactable(field)) return false;
            Engine.Execute(() =>
            {
                field.text = text;
                field.onValueChanged.Invoke(text);
                field.onEndEdit.Invoke(text);
            });
            Engine.Frame();
            return true;
        }

        /// <summary>
        /// The inspector's part: calls the public method TYPE.METHOD of the component TYPE on NAME,
        /// with no argument or one text or number argument.
        /// </summary>
        public static bool Call(string name, string method, string argument)
        {
            GameObject g = Find(name);
            int dot = method.LastIndexOf('.');
            Component c = g == null || dot < 0 ? null : g.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == method.Substring(0, dot));
            System.Reflection.MethodInfo m = c == null ? null : c.GetType().GetMethods()
                .FirstOrDefault(x => x.Name == method.Substring(dot + 1) && x.GetParameters().Length == (argument.Length == 0 ? 0 : 1));
            if (m == null) return false;
            object[] args = argument.Length == 0 ? new object[0]
                : new[] { System.Convert.ChangeType(argument, m.GetParameters()[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture) };
            Engine.Execute(() => m.Invoke(c, args));
            Engine.Frame();
            return true;
        }

        /// <summary>Drags the handle of the UI slider NAME by dx pixels along its track (its width).</summary>
        public static bool DragSlider(string name, float dx)
        {
            GameObject g = Find(name);
            Slider slider = g == null ? null : g.GetComponent<Slider>();
            if (slider == null) return false;
            float width = ((RectTransform)g.transform).sizeDelta.x;
            Engine.Execute(() => slider.value += dx / width * (slider.maxValue - slider.minValue));
            Engine.Frame();
            return true;
        }

        public static void Screen(TextWriter output)
        {
            foreach (GameObject g in Engine.AllGameObjects().Where(x => x.activeInHierarchy))
                foreach (Component c in g.GetComponents<Component>())
                {
                    string shown = Describe(c);
                    if (shown != null) output.WriteLine(Engine.PathOf(g) + ": " + shown);
                }
        }

        private static string Describe(Component c)
        {
            if (c is Behaviour b && !b.enabled) return null;
            if (c is Graphic) { string text = TextOf(c); if (text != null) return "text \"" + text + "\""; }
            if (c is Image image && image.fillAmount < 1f) return "fill " + image.fillAmount.ToString("0.00");
            if (c is Button button) return Interactable(button) ? "button" : "button (disabled)";
            return null;
        }

        /// <summary>As Unity's Selectable: interactable itself and under no canvas group that is not.</summary>
        private static bool Interactable(Selectable s)
        {
            if (!s.enabled || !s.interactable) return false;
            for (Transform t = s.transform; t != null; t = t.parent)
                if (t.GetComponents<CanvasGroup>().Any(g => g.enabled && !g.interactable)) return false;
            return true;
        }

        // UI Text keeps its text in a field, TextMeshPro in a property.
        private static string TextOf(Component c)
        {
            System.Reflection.FieldInfo field = c.GetType().GetField("text");
            if (field != null) return field.GetValue(c) as string;
            System.Reflection.PropertyInfo property = c.GetType().GetProperty("text");
            return property == null ? null : property.GetValue(c) as string;
        }
    }
}
