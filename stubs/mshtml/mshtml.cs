// Stand-in for the mshtml COM interop (Internet Explorer's document object), which exists only on
// Windows. HTML_Controls_Win casts the WebBrowser's document to it to switch on design mode.
namespace mshtml
{
    public interface IHTMLDocument2
    {
        string designMode { get; set; }
    }
}
