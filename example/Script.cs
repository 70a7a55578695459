/*
 * Replays a timed input script against the game. The constructor parses text into timed items, and
 * Mark records anchor times that items can be relative to. Apply is called with a rising time and
 * works out one value per target name, then pushes it as a UI button press, a click, a key state
 * or an axis. Apply keeps the previous call's time in _last so that one-shot and repeating items
 * fire once per crossing. Private Press remembers held buttons so down and up are sent only on a
 * change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Script
{
    /// <summary>
    /// Parsed items: optional anchor, start and end offsets, repeat interval (0 for none), target
    /// name and the value it sets.
    /// </summary>
    private readonly List<(string Anchor, float From, float To, float Every, string Name, float Value)> _items = new List<(string, float, float, float, string, float)>();
    /// <summary>
    /// Times recorded per anchor by Mark; an anchored item runs once relative to each of them.
    /// </summary>
    private readonly Dictionary<string, List<float>> _marks = new Dictionary<string, List<float>>();
    /// <summary>
    /// Buttons held down through '#name' targets, keyed by name; a null entry is stored when no
    /// match was found.
    /// </summary>
    private readonly Dictionary<string, Selectable> _pressed = new Dictionary<string, Selectable>();
    /// <summary>
    /// Time of the previous Apply; starting at -1 lets an item at time 0 fire on the first call.
    /// </summary>
    private float _last = -1;

    public Script(string text)
    {
        // The argument is read as a path if such a file exists, otherwise as the script text
        // itself.
        if (File.Exists(text))
        {
            text = File.ReadAllText(text);
        }

        // Items are separated by ';' or newlines and shaped like 'anchor+from-to/every:
        // name=value', with only 'from' and 'name' required; '2-5/0.5: Fire' repeats Fire every
        // 0.5 from 2 until 5.
        foreach (var part in text.Split(new[] { ';', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0))
        {
            int colon = part.IndexOf(':');
            if (colon < 0)
            {
                throw new FormatException("script item without ':' " + part);
            }

            string when = part.Substring(0, colon).Trim();
            string what = part.Substring(colon + 1).Trim();
            string anchor = null;
            int plus = when.IndexOf('+');
            if (plus >= 0)
            {
                anchor = when.Substring(0, plus).Trim();
                when = when.Substring(plus + 1);
            }

            string[] every = when.Split('/');
            string[] times = every[0].Split('-');
            float from = Number(times[0]);
            // A single time gives from == to, which Apply treats as a one-shot.
            float to = times.Length > 1 ? Number(times[1]) : from;
            string[] action = what.Split('=');
            // Without '=' the value is 1; a malformed number makes float.Parse throw.
            _items.Add((anchor, from, to, every.Length > 1 ? Number(every[1]) : 0, action[0].Trim(), action.Length > 1 ? Number(action[1]) : 1f));
        }
    }

    public void Mark(string anchor, float time)
    {
        if (!_marks.ContainsKey(anchor))
        {
            _marks[anchor] = new List<float>();
        }

        _marks[anchor].Add(time);
    }

    /// <summary>
    /// Call with increasing times; every target is set on each call, so a name whose items are all
    /// inactive gets 0 and is released.
    /// </summary>
    public void Apply(float time)
    {
        foreach (var group in _items.GroupBy(i => i.Name))
        {
            float value = 0;
            foreach (var item in group)
            {
                foreach (float start in Starts(item.Anchor))
                {
                    float from = start + item.From;
                    float to = start + item.To;
                    // Next repeat tick after _last, never before from: with from 1, every 0.5 and
                    // _last 1.2, floor(0.4)+1 = 1 gives 1.5; with _last -1 the Max clamps to 0 and
                    // at is 1.
                    double at = from + (item.Every > 0 ? Math.Max(0, Math.Floor((_last - from) / item.Every) + 1) * item.Every : 0);
                    // The ternary binds last: a range without interval is held while from <= time
                    // < to; otherwise the item fires only on the call whose (_last, time] contains
                    // at, and a repeat must land before to unless from >= to.
                    if (from < to && item.Every <= 0 ? from <= time && time < to : _last < at && at <= time && (at < to || from >= to))
                    {
                        // Later items and later marks overwrite earlier matches.
                        value = item.Value;
                    }
                }
            }

            // '#' targets press a UI Selectable by name, 'click' clicks only when nonzero, KeyCode
            // names set a key, anything else is an axis.
            KeyCode key;
            if (group.Key.StartsWith("#"))
            {
                Press(group.Key.Substring(1), value != 0);
            }
            else if (group.Key.Equals("click", StringComparison.OrdinalIgnoreCase))
            {
                if (value != 0)
                {
                    Host.Click();
                }
            }
            else if (Enum.TryParse(group.Key, out key))
            {
                Host.SetKey(key, value != 0);
            }
            else
            {
                Host.SetAxis(group.Key, value);
            }
        }

        _last = time;
    }

    /// <summary>
    /// True while some item on this anchor, relative to some mark, ends later than time minus 4; an
    /// unmarked anchor is never pending.
    /// </summary>
    public bool Pending(string anchor, float time)
    {
        return _items.Any(i => i.Anchor == anchor && Starts(anchor).Any(start => start + i.To > time - 4));
    }

    /// <summary>
    /// Down clicks through Host and sends pointer-down; up sends pointer-up and, for a Button, a
    /// click. A null button still gets the Host click.
    /// </summary>
    public static void Press(Selectable button, bool down)
    {
        var pointer = new PointerEventData(EventSystem.current);
        if (down)
        {
            Host.Click();
            if (button != null)
            {
                button.OnPointerDown(pointer);
            }
        }
        else if (button != null)
        {
            button.OnPointerUp(pointer);
            if (button is Button)
            {
                ((Button)button).OnPointerClick(pointer);
            }
        }
    }

    private void Press(string name, bool down)
    {
        // Returns early when the stored state already matches, so a held value does not repeat
        // presses.
        if (down == _pressed.ContainsKey(name))
        {
            return;
        }

        // Release uses the button found at press time, even if that was null.
        Selectable button = down ? Object.FindObjectsOfType<Selectable>().FirstOrDefault(b => b.name == name) : _pressed[name];
        Press(button, down);
        if (down)
        {
            _pressed[name] = button;
        }
        else
        {
            _pressed.Remove(name);
        }
    }

    /// <summary>
    /// Unanchored items start once at 0; an anchor never marked yields no starts.
    /// </summary>
    private IEnumerable<float> Starts(string anchor)
    {
        if (anchor == null)
        {
            return new[] { 0f };
        }

        return _marks.ContainsKey(anchor) ? _marks[anchor] : Enumerable.Empty<float>();
    }

    /// <summary>
    /// Invariant culture keeps '.' as the decimal separator on any system locale.
    /// </summary>
    private static float Number(string text)
    {
        return float.Parse(text.Trim(), CultureInfo.InvariantCulture);
    }
}
