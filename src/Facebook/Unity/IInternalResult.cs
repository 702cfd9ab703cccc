/*
 * Adds a callback ID to a result; the interface is visible only inside its assembly.
 */
namespace Facebook.Unity
{
    internal interface IInternalResult : IResult
    {
        string CallbackId { get; }
    }
}
