/*
 * Holds one shared WeakReferenceMessenger for the whole application.
 */
namespace SolveTra
{
    public class Messenger
    {
        public static IMessenger Default { get; } = new WeakReferenceMessenger();
    }
}
