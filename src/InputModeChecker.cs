/*
 * Tracks whether the player last used touch or keys and raises InputChanged only when the mode
 * changes. A mouse press wins over axis input in the same frame, and any nonzero listed axis means
 * keys.
 */
using System;
using UnityEngine;

public class InputModeChecker : MonoBehaviour
{
    private static readonly string[] _axes = { "Horizontal", "Vertical", "Attack", "Special", "Jump", "Fire", "Energy", "Pause" };

    public static event Action<InputMode> InputChanged;

    public static InputMode InputMode { get; private set; }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            SetMode(InputMode.Touch);
            return;
        }

        for (int i = 0; i < _axes.Length; i++)
        {
            if (Input.GetAxis(_axes[i]) != 0)
            {
                SetMode(InputMode.Keys);
                return;
            }
        }
    }

    private static void SetMode(InputMode mode)
    {
        // Repeated detections of the same mode raise no event.
        if (InputMode == mode)
        {
            return;
        }

        InputMode = mode;
        if (InputChanged != null)
        {
            InputChanged(mode);
        }
    }
}
