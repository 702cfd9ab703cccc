/*
 * Describes an app link result: its URL, target URL, ref string and a dictionary of extra values.
 */
namespace Facebook.Unity
{
    using System.Collections;
    using System.Collections.Generic;

    public interface IAppLinkResult : IResult
    {
        string Url { get; }

        string TargetUrl { get; }

        string Ref { get; }

        IDictionary<string, object> Extras { get; }
    }
}
