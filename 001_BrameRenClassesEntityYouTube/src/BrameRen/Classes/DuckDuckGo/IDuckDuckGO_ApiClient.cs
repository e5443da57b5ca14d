/*
 * Contract for a client that takes a URI and returns the loaded content as a string.
 */
namespace BrameRen.Classes.DuckDuckGo
{
    public interface IDuckDuckGO_ApiClient
    {
        string Load(string uri);
    }
}
