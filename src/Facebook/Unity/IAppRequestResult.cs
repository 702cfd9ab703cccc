/*
 * Describes an app request result: the request ID and the recipient identifiers.
 */
namespace Facebook.Unity
{
    using System.Collections;
    using System.Collections.Generic;

    public interface IAppRequestResult : IResult
    {
        string RequestID { get; }

        IEnumerable<string> To { get; }
    }
}
