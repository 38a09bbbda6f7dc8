// Stand-in for the Unity engine: the host's typed UI commands (tap NAME[#N], set NAME VALUE, swipe left|right NAME,
// show) on the active objects, on what OnGUI draws and on the native windows of plug-in stand-ins.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    // A window that a plug-in's stand-in opens over the app (a native dialog), given to PlayerLoop.OpenNativeWindow.
    public interface INativeWindow
    {
        // Its line for `show`, or null once it is closed.
        string HostInfo();

        // Presses its button of that text; false if it has none (or is closed).
        bool Press(string button);
    }

    internal static class HostCommands
    {
        // Taps, from the top down: the button of that text of the last open native window, or of what OnGUI drew,
        // else the active object called name (or whose path ends in name): pointer down, up and click go to its
        // handlers, as a touch on it would. An object with a clickable of its own wins over one whose parent has it.
        public static string Tap(string name)
        {
            for (int i = PlayerLoop.sNativeWindows.Count - 1; i >= 0; i--)
            {
                INativeWindow window = PlayerLoop.sNativeWindows[i];
                if (window.HostInfo() != null)
                {
                    if (window.Press(name))
                    {
                        return Say("pressed " + name + " in the native window");
                    }
                    break;
                }
            }
            if (GUI.Press(name))
            {
                return Say("pressed the OnGUI button " + name);
            }
            List<GameObject> matches = Matching(name);
            GameObject target = matches.Find(Clickable);
            if (target == null)
            {
                foreach (GameObject go in matches)
                {
                    for (Transform t = go.transform.parent; t != null && target == null; t = t.parent)
                    {
                        target = Clickable(t.gameObject) ? t.gameObject : null;
                    }
                    if (target != null)
                    {
                        break;
                    }
                }
            }
            if (target == null)
            {
                if (PlayerLoop.TapOutsideUI(name))
                {
                    return Say("touched the screen at " + name);
                }
                return Say("no active clickable named " + name);
            }
            PointerEventData data = Pointer(target);
            data.pointerPress = target;
            data.eligibleForClick = true;
            data.clickCount = 1;
            data.clickTime = Time.unscaledTime;
            Send<IPointerDownHandler>(target, h => h.OnPointerDown(data));
            Send<IPointerUpHandler>(target, h => h.OnPointerUp(data));
            Send<IPointerClickHandler>(target, h => h.OnPointerClick(data));
            return Say("tapped " + Path(target));
        }

        // Drags a finger across the active object called name (or the nearest parent that takes drags) to the left
        // or right: begin drag, drag and end drag go to its handlers with the pointer's delta to that side.
        public static string Swipe(string direction, string name)
        {
            float dx = direction == "left" ? -DragDistance : direction == "right" ? DragDistance : 0f;
            if (dx == 0f)
            {
                return Say("swipe left or right across an object, not " + direction);
            }
            GameObject target = null;
            foreach (GameObject go in Matching(name))
            {
                for (Transform t = go.transform; t != null && target == null; t = t.parent)
                {
                    target = Handles<IBeginDragHandler>(t.gameObject) || Handles<IDragHandler>(t.gameObject)
                        || Handles<IEndDragHandler>(t.gameObject) ? t.gameObject : null;
                }
                if (target != null)
                {
                    break;
                }
            }
            if (target == null)
            {
                return Say("no active draggable named " + name);
            }
            PointerEventData data = Pointer(target);
            data.delta = new Vector2(dx, 0f);
            Send<IBeginDragHandler>(target, h => h.OnBeginDrag(data));
            Send<IDragHandler>(target, h => h.OnDrag(data));
            Send<IEndDragHandler>(target, h => h.OnEndDrag(data));
            return Say("swiped " + direction + " across " + Path(target));
        }

        const float DragDistance = 200f;

        // A left-button pointer over target, pressed where it stands.
        static PointerEventData Pointer(GameObject target)
        {
            Vector3 at = target.transform.position;
            PointerEventData data = new PointerEventData(EventSystem.current);
            data.button = PointerEventData.InputButton.Left;
            data.position = new Vector2(at.x, at.y);
            data.pressPosition = data.position;
            data.pointerEnter = target;
            return data;
        }

        // Sets an InputField's text (then ends the edit), a Slider's value (dragged there), a Dropdown's index or a
        // Toggle's isOn.
        public static string Set(string name, string value)
        {
            if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
            {
                value = value.Substring(1, value.Length - 2);
            }
            Selectable found = null;
            foreach (GameObject go in Matching(name))
            {
                foreach (Selectable s in go.GetComponents<Selectable>())
                {
                    if ((s is InputField || s is Slider || s is Dropdown || s is Toggle) && s.IsActive()
                        && (found == null || !Usable(found) && Usable(s)))
                    {
                        found = s;
                    }
                }
            }
            if (found == null)
            {
                return Say("no active settable named " + name);
            }
            string path = Path(found.gameObject);
            if (!Usable(found))
            {
                return Say("not interactable: " + path);
            }
            float number;
            int index;
            bool on;
            try
            {
                if (found is InputField)
                {
                    InputField field = (InputField)found;
                    field.text = value;
                    field.onEndEdit.Invoke(field.text);
                }
                else if (found is Slider && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                {
                    // As a finger moves it: pointer down, begin drag, the new value, then pointer up before end drag (as the
                    // event system releases a drag).
                    GameObject go = found.gameObject;
                    PointerEventData data = Pointer(go);
                    Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
                    Send<IBeginDragHandler>(go, h => h.OnBeginDrag(data));
                    ((Slider)found).value = number;
                    Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
                    Send<IEndDragHandler>(go, h => h.OnEndDrag(data));
                }
                else if (found is Dropdown && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
                {
                    ((Dropdown)found).value = index;
                }
                else if (found is Toggle && bool.TryParse(value, out on))
                {
                    ((Toggle)found).isOn = on;
                }
                else
                {
                    return Say("cannot set " + path + " (" + found.GetType().Name + ") to " + value);
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            return Say("set " + path + " " + found.HostInfo());
        }

        // The active objects as an indented tree: `Name [Comp, Comp]`, each component's state, and outside any
        // Canvas the local position (and a RectTransform's size); then what OnGUI drew and the open native windows.
        public static void Show(TextWriter output)
        {
            foreach (GameObject root in SceneObjects.Roots)
            {
                if (root.activeInHierarchy)
                {
                    Show(output, root, 0, false);
                }
            }
            if (GUI.Drawn.Count > 0)
            {
                output.WriteLine("OnGUI:");
                foreach (string line in GUI.Drawn)
                {
                    output.WriteLine("  " + line);
                }
            }
            foreach (INativeWindow window in PlayerLoop.sNativeWindows)
            {
                string info = window.HostInfo();
                if (info != null)
                {
                    output.WriteLine("native window: " + info);
                }
            }
            output.Flush();
        }

        static void Show(TextWriter output, GameObject go, int depth, bool inCanvas)
        {
            StringBuilder line = new StringBuilder();
            line.Append(' ', depth * 2).Append(go.name);
            List<string> names = new List<string>();
            List<string> infos = new List<string>();
            foreach (Component c in go.GetComponents<Component>())
            {
                inCanvas |= c is Canvas;
                if (c is Transform)
                {
                    continue;
                }
                Behaviour b = c as Behaviour;
                names.Add(c.GetType().Name + (b != null && !b.enabled ? "(off)" : ""));
                string info = c.HostInfo();
                if (info != null)
                {
                    infos.Add(info);
                }
            }
            if (names.Count > 0)
            {
                line.Append(" [").Append(string.Join(", ", names)).Append(']');
            }
            foreach (string info in infos)
            {
                line.Append(' ').Append(info);
            }
            if (!inCanvas)
            {
                Vector3 p = go.transform.localPosition;
                line.Append(" pos=(").Append(Number(p.x)).Append(", ").Append(Number(p.y)).Append(", ").Append(Number(p.z)).Append(')');
                RectTransform rt = go.transform as RectTransform;
                if (rt != null)
                {
                    line.Append(" size=(").Append(Number(rt.sizeDelta.x)).Append(", ").Append(Number(rt.sizeDelta.y)).Append(')');
                }
            }
            output.WriteLine(line.ToString());
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Show(output, child.gameObject, depth + 1, inCanvas);
                }
            }
        }

        static string Number(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        static string Say(string message)
        {
            Console.Out.WriteLine(message);
            Console.Out.Flush();
            return message;
        }

        static string Path(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            return path;
        }

        // Active objects named name, or whose path is name or ends in "/name", in hierarchy order; `name#N` keeps
        // only the Nth of them (from 1).
        static List<GameObject> Matching(string name)
        {
            int hash = name.LastIndexOf('#');
            int nth;
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out nth))
            {
                List<GameObject> all = Matching(name.Substring(0, hash));
                return nth >= 1 && nth <= all.Count ? all.GetRange(nth - 1, 1) : new List<GameObject>();
            }
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in SceneObjects.Roots)
            {
                if (root.activeInHierarchy)
                {
                    Collect(root, name, found);
                }
            }
            return found;
        }

        static void Collect(GameObject go, string name, List<GameObject> found)
        {
            string path = Path(go);
            if (go.name == name || path == name || path.EndsWith("/" + name))
            {
                found.Add(go);
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                {
                    Collect(child.gameObject, name, found);
                }
            }
        }

        // A Selectable is usable when it is interactable under its canvas groups and the groups let touches through.
        static bool Usable(Selectable s)
        {
            return s.IsInteractable() && CanvasGroup.Allows(s.transform, true);
        }

        static bool Live(Component c)
        {
            Behaviour b = c as Behaviour;
            return b == null || b.isActiveAndEnabled;
        }

        static bool Handles<T>(GameObject go) where T : class
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is T && Live(c))
                {
                    return true;
                }
            }
            return false;
        }

        // Has an enabled pointer handler that would act (a Selectable one only while usable), under canvas groups
        // that allow interaction and touches.
        static bool Clickable(GameObject go)
        {
            if (!CanvasGroup.Allows(go.transform, false) || !CanvasGroup.Allows(go.transform, true))
            {
                return false;
            }
            foreach (Component c in go.GetComponents<Component>())
            {
                if ((c is IPointerDownHandler || c is IPointerUpHandler || c is IPointerClickHandler) && Live(c)
                    && (!(c is Selectable) || ((Selectable)c).IsInteractable()))
                {
                    return true;
                }
            }
            return false;
        }

        // Calls each enabled handler of T on go, as ExecuteEvents does; a handler's exception is logged, not thrown.
        static void Send<T>(GameObject go, Action<T> call) where T : class
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                T handler = c as T;
                if (handler != null && Live(c))
                {
                    try
                    {
                        call(handler);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
            }
        }
    }
}
