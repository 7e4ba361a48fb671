/*
 * A callback that gets a property's new value first and its old value second.
 */
namespace SolveTra
{
    public delegate void VmPropertyChangedCallback<T>(T newValue, T oldValue);
}
