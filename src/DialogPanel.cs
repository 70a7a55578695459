/*
 * Shows a list of dialog entries one after another in a panel, driven by a coroutine.
 * Non-cinematic entries advance by themselves after _hintTime seconds of real time. Cinematic
 * entries wait for a click or a fresh Jump/Fire press and show a skip button. IsDialog tracks
 * whether the current entry is cinematic and is cleared on close, so callers can poll it to wait.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;

public class DialogPanel : MonoBehaviour
{
    [SerializeField] private GameObject _panel;
    [SerializeField] private Text _text;
    [SerializeField] private GameObject[] _portraits;
    [SerializeField] private Button _skipButton;
    [SerializeField] private float _hintTime = 3f;

    private Coroutine _coroutine;

    public bool IsDialog { get; private set; }
    public Dialog Current { get; private set; }

    private void Awake()
    {
        // Skipping stops the whole list, not just the current entry.
        _skipButton.onClick.AddListener(Hide);
        _panel.SetActive(false);
    }

    public void Show(List<Dialog> dialogs)
    {
        // Stops any running list first so two coroutines never drive the panel; an empty list
        // leaves it hidden.
        Hide();
        if (dialogs.Count > 0)
        {
            IsDialog = dialogs[0].IsCinematic;
            _coroutine = StartCoroutine(ShowDialogs(dialogs));
        }
    }

    public void Hide()
    {
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
        }

        Close();
    }

    private void Close()
    {
        _coroutine = null;
        _panel.SetActive(false);
        IsDialog = false;
        Current = null;
    }

    private IEnumerator ShowDialogs(List<Dialog> dialogs)
    {
        foreach (Dialog dialog in dialogs)
        {
            Current = dialog;
            IsDialog = dialog.IsCinematic;
            _panel.SetActive(true);
            _skipButton.gameObject.SetActive(dialog.IsCinematic);
            _text.text = Sl.GetValue(dialog.Text);
            foreach (GameObject portrait in _portraits)
            {
                // Only the portrait whose object name equals the dialog's Type stays visible.
                portrait.SetActive(portrait.name == dialog.Type);
            }

            if (!dialog.IsCinematic)
            {
                // Unscaled delta keeps the timer running when Time.timeScale is 0 or slowed.
                for (float time = 0; time < _hintTime; time += Time.unscaledDeltaTime)
                {
                    yield return null;
                }

                continue;
            }

            // Starts from the current state, so a button already held when the entry appears does
            // not skip it; a mouse click, or a release followed by a new press, advances.
            bool held = IsPressed();
            bool next = false;
            while (!next)
            {
                yield return null;
                bool pressed = IsPressed();
                next = Input.GetMouseButtonDown(0) || pressed && !held;
                held = pressed;
            }
        }

        Close();
    }

    private static bool IsPressed()
    {
        return Input.GetAxis("Jump") > 0 || Input.GetAxis("Fire") > 0;
    }
}
