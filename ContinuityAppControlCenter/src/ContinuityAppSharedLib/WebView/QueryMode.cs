/*
 * Two modes a query can carry: issuing a request or cancelling it.
 */
namespace ContinuityAppSharedLib.WebView;

public enum QueryMode
{
    Request,
    Cancel
}
