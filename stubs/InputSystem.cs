// Stand-in for the Unity Input System: the value sent with an input message.
namespace UnityEngine.InputSystem;

public class InputValue(object value)
{
    public T Get<T>() => (T)value;
}
