/*
 * Common shape of every Facebook result: error text, a parsed dictionary, the raw string and a
 * cancelled flag.
 */
namespace Facebook.Unity
{
    using System.Collections;
    using System.Collections.Generic;

    public interface IResult
    {
        string Error { get; }

        IDictionary<string, object> ResultDictionary { get; }

        string RawResult { get; }

        bool Cancelled { get; }
    }
}
