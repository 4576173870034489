/*
 * Wraps the ActiveX web browser control in a user control with an address box, a Go button and a
 * "New" check box. On load it opens the start page, and Enter in the box or a click on Go
 * navigates to the typed address. Each completed navigation writes its address back into the box.
 * Failed addresses and pop-up windows are cancelled unless ReportErrors or the check box allows
 * them, and Html reads or replaces the body markup of the current page.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using mshtml;
using AxSHDocVw;

namespace Dalsavo
{
	public class WebBrowser : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button m_btnGo;

		private bool m_reportErrors;

		private string m_startHtm;
		private AxSHDocVw.AxWebBrowser m_htmlBrowser;
		private System.Windows.Forms.CheckBox m_newWindowChk;
		private System.Windows.Forms.TextBox m_txtUrl;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WebBrowser()
		{
			m_reportErrors = false;
			// The start path is fixed against the working directory at construction, so a later
			// change of directory does not move it.
			m_startHtm = System.Environment.CurrentDirectory + "\\start.htm";

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebBrowser));
			this.m_txtUrl = new System.Windows.Forms.TextBox();
			this.m_btnGo = new System.Windows.Forms.Button();
			this.m_htmlBrowser = new AxSHDocVw.AxWebBrowser();
			this.m_newWindowChk = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.m_htmlBrowser)).BeginInit();
			this.SuspendLayout();
			// 
			// m_txtUrl
			// 
			this.m_txtUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_txtUrl.Location = new System.Drawing.Point(6, 183);
			this.m_txtUrl.Name = "m_txtUrl";
			this.m_txtUrl.Size = new System.Drawing.Size(152, 20);
			this.m_txtUrl.TabIndex = 1;
			this.m_txtUrl.Text = "";
			this.m_txtUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_txtUrl_KeyDown);
			// 
			// m_btnGo
			// 
			this.m_btnGo.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_btnGo.Location = new System.Drawing.Point(168, 183);
			this.m_btnGo.Name = "m_btnGo";
			this.m_btnGo.Size = new System.Drawing.Size(62, 20);
			this.m_btnGo.TabIndex = 2;
			this.m_btnGo.Text = "Go";
			this.m_btnGo.Click += new System.EventHandler(this.m_btnGo_Click);
			// 
			// m_htmlBrowser
			// 
			this.m_htmlBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.m_htmlBrowser.Enabled = true;
			this.m_htmlBrowser.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("m_htmlBrowser.OcxState")));
			this.m_htmlBrowser.Size = new System.Drawing.Size(286, 176);
			this.m_htmlBrowser.TabIndex = 3;
			this.m_htmlBrowser.NavigateError += new AxSHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(this.m_htmlBrowser_NavigateError);
			this.m_htmlBrowser.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this.m_htmlBrowser_NavigateComplete2);
			this.m_htmlBrowser.NewWindow2 += new AxSHDocVw.DWebBrowserEvents2_NewWindow2EventHandler(this.m_htmlBrowser_NewWindow2);
			// 
			// m_newWindowChk
			// 
			this.m_newWindowChk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.m_newWindowChk.Location = new System.Drawing.Point(235, 183);
			this.m_newWindowChk.Name = "m_newWindowChk";
			this.m_newWindowChk.Size = new System.Drawing.Size(48, 20);
			this.m_newWindowChk.TabIndex = 4;
			this.m_newWindowChk.Text = "New";
			// 
			// WebBrowser
			// 
			this.Controls.Add(this.m_newWindowChk);
			this.Controls.Add(this.m_htmlBrowser);
			this.Controls.Add(this.m_btnGo);
			this.Controls.Add(this.m_txtUrl);
			this.Name = "WebBrowser";
			this.Size = new System.Drawing.Size(288, 208);
			this.Load += new System.EventHandler(this.WebBrowser_Load);
			((System.ComponentModel.ISupportInitialize)(this.m_htmlBrowser)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void WebBrowser_Load(object sender, System.EventArgs e)
		{
			// Navigate takes its optional flags, target frame, post data and headers by ref, so
			// one null local fills all four.
			object unset = null;
			//web page contents can be resized 
			m_htmlBrowser.Resizable = true;
			// Silent keeps the control from showing its own dialog boxes, such as script error
			// prompts.
			m_htmlBrowser.Silent = true;
			//load start page
			m_htmlBrowser.Navigate(m_startHtm, ref unset, ref unset, ref unset, ref unset);
		}


		/// <summary>
		/// Casts the current document to an HTML document, so a page must already be loaded before
		/// this is read or set.
		/// </summary>
		public string Html
		{
			get
			{
				mshtml.HTMLDocument htmlDoc = 
					(mshtml.HTMLDocument)m_htmlBrowser.Document;
				return htmlDoc.body.innerHTML;
			}
			set
			{
				mshtml.HTMLDocument htmlDoc = 
					(mshtml.HTMLDocument)m_htmlBrowser.Document;
				htmlDoc.body.innerHTML = value;
			}
		}

		private void m_btnGo_Click(object sender, System.EventArgs e)
		{
			Navigate(m_txtUrl.Text);
		}

		public void Navigate(string aUrl)
		{
			object unset = null;
			m_htmlBrowser.Navigate(aUrl, ref unset, ref unset, ref unset, ref unset);
		}

		private void m_htmlBrowser_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
			// Keeps the address box in step with navigation started from links inside the page,
			// not only from typed addresses.
			m_txtUrl.Text = e.uRL.ToString();
		}

		private void m_htmlBrowser_NavigateError(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateErrorEvent e)
		{
			// Cancelling stops the control from showing its own error page for a failed address,
			// unless errors are to be reported.
			e.cancel = !m_reportErrors;
		}

		private void m_htmlBrowser_NewWindow2(object sender, AxSHDocVw.DWebBrowserEvents2_NewWindow2Event e)
		{
			// A pop-up opens only while the "New" box is checked, which is also what
			// OpenNewWindows reads and writes.
			e.cancel = !m_newWindowChk.Checked;
		}

		private void m_txtUrl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				Navigate(m_txtUrl.Text);
			}
		}



		public bool OpenNewWindows
		{
			get
			{
				return m_newWindowChk.Checked;
			}
			set
			{
				m_newWindowChk.Checked = value;
			}
		}

		public bool ReportErrors
		{
			get
			{
				return m_reportErrors;
			}
			set
			{
				m_reportErrors = value;
			}
		}

		/// <summary>
		/// Only WebBrowser_Load reads this, so setting it after the control has loaded does not
		/// navigate.
		/// </summary>
		public string StartHtm
		{
			get
			{
				return m_startHtm;
			}
			set
			{
				m_startHtm = value;
			}
		}
	}
}
