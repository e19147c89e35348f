/*
 * Abstract Unity component; each subclass must handle input field text changes through
 * OnValueChanged.
 */
using UnityEngine;

public abstract class InputFieldBase : MonoBehaviour
{
	public abstract void OnValueChanged(string value);
}
