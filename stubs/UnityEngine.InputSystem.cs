// A plain stand-in for Unity's Input System: the host moves gamepad controls.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem;

public class InputDevice
{
    // What a callback throws is logged, and the run goes on.
    public void Move(string control, float value)
    {
        var context = new InputAction.CallbackContext(new InputControl(this));
        foreach (InputAction action in InputAction.s_enabled.FindAll(action => action.m_binding == "<Gamepad>/" + control))
        {
            action.m_value = value;
            try { action.performed?.Invoke(context); }
            catch (Exception exception) { Debug.Log(exception); }
        }
    }
}

public record InputControl(InputDevice device);

public class InputAction
{
    internal static readonly List<InputAction> s_enabled = new();
    internal readonly string m_binding;
    internal float m_value;

    public Action<CallbackContext> performed;

    public InputAction(string name, string binding) => m_binding = binding;

    public void Enable() => s_enabled.Add(this);

    public void Disable() => s_enabled.Remove(this);

    public T ReadValue<T>() => (T)(object)m_value;

    public record struct CallbackContext(InputControl control);
}
