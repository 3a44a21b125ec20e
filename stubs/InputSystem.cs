// Stand-in for Unity's Input System: named actions that the start holds and performs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem;

public class InputActionAsset
{
    readonly Dictionary<string, InputAction> actions;

    public InputActionAsset(params string[] names) => actions = names.ToDictionary(name => name, name => new InputAction());
    public InputAction FindAction(string name) => actions.GetValueOrDefault(name);
}

public class InputAction
{
    object value;

    public event Action<CallbackContext> performed;

    public T ReadValue<T>() where T : struct => value is T held ? held : default;
    public void Hold(object held) => value = held;
    public void Perform() => performed?.Invoke(new CallbackContext());

    /// <summary>
    /// Carries no data here, unlike Unity's context, which exposes the action and value.
    /// </summary>
    public struct CallbackContext
    {
    }
}
