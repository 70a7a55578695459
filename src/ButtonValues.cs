/*
 * Makes a button cycle through a list of localized string values, wrapping back to the first, and
 * raises ValueChanged with the new index. Setting the value from code clamps the index, and a
 * value's text colour is applied only if a colour exists at that index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[RequireComponent(typeof(Button))]
public class ButtonValues : MonoBehaviour
{
	Button _button;
	[SerializeField] Text _text;
	[SerializeField] string[] _values;
	[SerializeField] Color[] _valueColors;
	[SerializeField] int _defaultValueIndex;

	public event UnityAction<int> ValueChanged;
	public int Index { get; private set; }
	public string Value { get; private set; }

	private void Awake()
	{
		// A default index past the end is reduced to the last value.
		if(_defaultValueIndex > _values.Length-1)
		{
			_defaultValueIndex = _values.Length - 1;
		}

		Index = _defaultValueIndex;
		// The initial value is applied without raising ValueChanged.
		Set(false);

		_button = GetComponent<Button>();
		_button.onClick.AddListener(() => 
		{
			Index++;
			if(Index > _values.Length-1)
			{
				Index = 0;
			}
			Set();
		});
	}

	public void NextValue()
	{
		// Submitting through the Button runs the same click listener as a real press, so the index
		// advances and the event fires.
		_button.OnSubmit(new BaseEventData(EventSystem.current));
	}
	
	public void SetValue(int index)
	{
		Index = Mathf.Clamp(index, 0, _values.Length - 1);
		Set();
	}

	private void Set(bool invokeEvent = true)
	{
		Value = _values[Index];
		if(_text != null)
		{
			_text.text = SimpleLocalization.Models.Sl.GetValue(Value);
			if(Index < _valueColors.Length)
			{
				_text.color = _valueColors[Index];
			}
		}

		if(invokeEvent && ValueChanged != null)
		{
			ValueChanged(Index);
		}
	}

}
