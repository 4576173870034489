// Stand-in for the ActiveX web browser's document: mshtml.HTMLDocument, which needs COM and
// Internet Explorer. It has only what Dalsavo/WebBrowser.cs calls: body.innerHTML, which
// holds the page's text between <body ...> and </body> (all of it when there is no body tag) and
// may be replaced. It parses no HTML and keeps nothing outside the body.
using System;

namespace mshtml
{
	public class HTMLDocument
	{
		public readonly HTMLBody body = new HTMLBody();

		public HTMLDocument(string html)
		{
			int open = html.IndexOf("<body", StringComparison.OrdinalIgnoreCase);
			int start = open < 0 ? 0 : html.IndexOf('>', open) + 1;
			int end = html.LastIndexOf("</body>", StringComparison.OrdinalIgnoreCase);
			body.innerHTML = html.Substring(start, (end < start ? html.Length : end) - start);
		}
	}

	public class HTMLBody
	{
		public string innerHTML;
	}
}
