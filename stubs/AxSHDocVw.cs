// Stand-in for the ActiveX web browser: AxSHDocVw.AxWebBrowser, Internet Explorer's control,
// which needs COM and Internet Explorer. It has only what Dalsavo/WebBrowser.cs calls.
// Navigate reads the page's text at once with WebClient (a local file or an address), keeps it
// as the Document (see stubs/mshtml.cs) and raises NavigateComplete2 with the address as given.
// An address that cannot be read raises NavigateError; unless that is cancelled, the document
// becomes the error's message. It shows nothing, runs no script, follows no links and opens no
// windows, so NewWindow2 never fires. OcxState (null from WebBrowser.resx), Resizable and Silent
// are only kept.
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private mshtml.HTMLDocument m_document;

		public AxHost.State OcxState { get; set; }

		public bool Resizable { get; set; }

		public bool Silent { get; set; }

		public object Document
		{
			get
			{
				return m_document;
			}
		}

		public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

		public event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;

		public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2
		{
			add {}
			remove {}
		}

		public void BeginInit() {}

		public void EndInit() {}

		public void Navigate(string url, ref object flags, ref object targetFrame, ref object postData, ref object headers)
		{
			string html;
			try
			{
				html = new WebClient().DownloadString(url);
			}
			catch (Exception ex) when (ex is WebException || ex is ArgumentException)
			{
				DWebBrowserEvents2_NavigateErrorEvent error = new DWebBrowserEvents2_NavigateErrorEvent();
				NavigateError?.Invoke(this, error);
				if (error.cancel)
				{
					return;
				}
				html = ex.Message;
			}
			m_document = new mshtml.HTMLDocument(html);
			NavigateComplete2?.Invoke(this, new DWebBrowserEvents2_NavigateComplete2Event { uRL = url });
		}
	}

	public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler(object sender, DWebBrowserEvents2_NavigateComplete2Event e);

	public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object sender, DWebBrowserEvents2_NavigateErrorEvent e);

	public delegate void DWebBrowserEvents2_NewWindow2EventHandler(object sender, DWebBrowserEvents2_NewWindow2Event e);

	public class DWebBrowserEvents2_NavigateComplete2Event
	{
		public object uRL;
	}

	public class DWebBrowserEvents2_NavigateErrorEvent
	{
		public bool cancel;
	}

	public class DWebBrowserEvents2_NewWindow2Event
	{
		public bool cancel;
	}
}
