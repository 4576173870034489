/*
 * Runs a Windows Forms window whose text box shows all console output, and starts and drives the
 * VM from it. The constructor sends Console.Out and Console.Error to a TranscriptWriter and
 * registers the form as the VM's idle hook. Main only records the "config" and "version" arguments
 * in static flags. The first Shown event reads the settings file into static fields, decides
 * developer mode, and then either prints the requested information or loads the image. Menu items
 * save the image, file in a chosen source file, or pass an expression to Vm.DoIt.
 */
namespace Dalsavo {
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.IO;

  using Kernel;

  /// <summary>
  /// Implements IProcessIdle so that Vm, once this form is registered, can call ProcessIdle.
  /// </summary>
  public class QuaroZa : System.Windows.Forms.Form, IProcessIdle {
    private System.Windows.Forms.TextBox m_transcript;
    private System.Windows.Forms.MainMenu mn_main;
    private System.Windows.Forms.MenuItem mi_file;
    private System.Windows.Forms.MenuItem mi_exit;
    private System.Windows.Forms.MenuItem mi_save;
    private System.Windows.Forms.MenuItem mi_fileIn;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.OpenFileDialog m_openFileDialog;
    private System.Windows.Forms.MenuItem mi_tools;
    private System.Windows.Forms.MenuItem mi_classBrowser;
    private System.Windows.Forms.MenuItem mi_fileBrowser;
    private System.Windows.Forms.MenuItem menuItem5;
    private System.Windows.Forms.MenuItem mi_open_workspace;
    private System.Windows.Forms.MenuItem menuItem1;
    private System.Windows.Forms.MenuItem mi_file_out_all;
    /// <summary>
    /// Starts true and is cleared on the first Shown event, so settings are read and the image
    /// loaded at most once per form.
    /// </summary>
    private bool first_shown;
    
    /// <summary>
    /// These static settings keep their initial values unless getSettings finds a matching line, so
    /// a missing settings file leaves the image name "QuaroZa.im" and an empty licence.
    /// </summary>
    private static string _lic = "";
    private static string _imageFile = "QuaroZa.im";
    private static string _grammarFile = "";
    private static string _loaderFile = "";
    private static bool _transcriptVisible = true;
    /// <summary>
    /// Set only by IsDeveloper and read by LoadImage, so IsDeveloper must run before LoadImage for
    /// the loader path to be considered.
    /// </summary>
    private static bool _dev = false;
    private static bool _showVersion = false;
    private static bool _showConfig = false;
    private System.Windows.Forms.MenuItem menuItem3;
    private System.Windows.Forms.MenuItem mi_webBrowser;
    private System.Windows.Forms.StatusBar m_statusBar;
    private System.Windows.Forms.StatusBarPanel m_statusMsg;
    private System.Windows.Forms.StatusBarPanel m_threadsMsg;
    private System.ComponentModel.Container components = null;

    public QuaroZa() {
      first_shown = true;
      InitializeComponent();
      Vm.AddProcessIdle(this);
      // After these two calls Console.Out and Console.Error are the same writer, so showVersion's
      // and showConfiguration's lines both land in the transcript box.
      Console.SetOut(new TranscriptWriter(m_transcript));
      Console.SetError(Console.Out);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing ) {
      if( disposing ) {
    	if (components != null) {
		    components.Dispose();
	    }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.m_transcript = new System.Windows.Forms.TextBox();
      this.mn_main = new System.Windows.Forms.MainMenu();
      this.mi_file = new System.Windows.Forms.MenuItem();
      this.mi_save = new System.Windows.Forms.MenuItem();
      this.mi_fileIn = new System.Windows.Forms.MenuItem();
      this.menuItem2 = new System.Windows.Forms.MenuItem();
      this.mi_exit = new System.Windows.Forms.MenuItem();
      this.mi_tools = new System.Windows.Forms.MenuItem();
      this.mi_file_out_all = new System.Windows.Forms.MenuItem();
      this.menuItem1 = new System.Windows.Forms.MenuItem();
      this.mi_fileBrowser = new System.Windows.Forms.MenuItem();
      this.mi_classBrowser = new System.Windows.Forms.MenuItem();
      this.menuItem5 = new System.Windows.Forms.MenuItem();
      this.mi_open_workspace = new System.Windows.Forms.MenuItem();
      this.menuItem3 = new System.Windows.Forms.MenuItem();
      this.mi_webBrowser = new System.Windows.Forms.MenuItem();
      this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
      this.m_statusBar = new System.Windows.Forms.StatusBar();
      this.m_statusMsg = new System.Windows.Forms.StatusBarPanel();
      this.m_threadsMsg = new System.Windows.Forms.StatusBarPanel();
      ((System.ComponentModel.ISupportInitialize)(this.m_statusMsg)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_threadsMsg)).BeginInit();
      this.SuspendLayout();
      // 
      // m_transcript
      // 
      this.m_transcript.BackColor = System.Drawing.Color.Ivory;
      this.m_transcript.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_transcript.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.m_transcript.ForeColor = System.Drawing.Color.Blue;
      this.m_transcript.Location = new System.Drawing.Point(0, 0);
      this.m_transcript.Multiline = true;
      this.m_transcript.Name = "m_transcript";
      this.m_transcript.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.m_transcript.Size = new System.Drawing.Size(368, 261);
      this.m_transcript.TabIndex = 0;
      this.m_transcript.Text = "";
      this.m_transcript.WordWrap = false;
      // 
      // mn_main
      // 
      this.mn_main.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.mi_file,
                                                                               this.mi_tools,
                                                                               this.menuItem3});
      // 
      // mi_file
      // 
      this.mi_file.Index = 0;
      this.mi_file.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                            this.mi_save,
                                                                            this.mi_fileIn,
                                                                            this.menuItem2,
                                                                            this.mi_exit});
      this.mi_file.Text = "File";
      // 
      // mi_save
      // 
      this.mi_save.Index = 0;
      this.mi_save.Text = "Save";
      this.mi_save.Click += new System.EventHandler(this.mi_save_Click);
      // 
      // mi_fileIn
      // 
      this.mi_fileIn.Index = 1;
      this.mi_fileIn.Text = "File In...";
      this.mi_fileIn.Click += new System.EventHandler(this.mi_fileIn_Click);
      // 
      // menuItem2
      // 
      this.menuItem2.Index = 2;
      this.menuItem2.Text = "-";
      // 
      // mi_exit
      // 
      this.mi_exit.Index = 3;
      this.mi_exit.Text = "Exit";
      this.mi_exit.Click += new System.EventHandler(this.mi_exit_Click);
      // 
      // mi_tools
      // 
      this.mi_tools.Index = 1;
      this.mi_tools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                             this.mi_file_out_all,
                                                                             this.menuItem1,
                                                                             this.mi_fileBrowser,
                                                                             this.mi_classBrowser,
                                                                             this.menuItem5,
                                                                             this.mi_open_workspace});
      this.mi_tools.Text = "Tools";
      // 
      // mi_file_out_all
      // 
      this.mi_file_out_all.Index = 0;
      this.mi_file_out_all.Text = "File out all...";
      this.mi_file_out_all.Click += new System.EventHandler(this.mi_file_out_all_Click);
      // 
      // menuItem1
      // 
      this.menuItem1.Index = 1;
      this.menuItem1.Text = "-";
      // 
      // mi_fileBrowser
      // 
      this.mi_fileBrowser.Index = 2;
      this.mi_fileBrowser.Text = "Browse Files";
      this.mi_fileBrowser.Click += new System.EventHandler(this.mi_fileBrowser_Click);
      // 
      // mi_classBrowser
      // 
      this.mi_classBrowser.Index = 3;
      this.mi_classBrowser.Text = "Browse Classes";
      this.mi_classBrowser.Click += new System.EventHandler(this.mi_classBrowser_Click);
      // 
      // menuItem5
      // 
      this.menuItem5.Index = 4;
      this.menuItem5.Text = "-";
      // 
      // mi_open_workspace
      // 
      this.mi_open_workspace.Index = 5;
      this.mi_open_workspace.Text = "Open Workspace";
      this.mi_open_workspace.Click += new System.EventHandler(this.mi_open_workspace_Click);
      // 
      // menuItem3
      // 
      this.menuItem3.Index = 2;
      this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.mi_webBrowser});
      this.menuItem3.Text = "Launcher";
      // 
      // mi_webBrowser
      // 
      this.mi_webBrowser.Index = 0;
      this.mi_webBrowser.Text = "WebBrowser";
      this.mi_webBrowser.Click += new System.EventHandler(this.mi_webBrowser_Click);
      // 
      // m_statusBar
      // 
      this.m_statusBar.Location = new System.Drawing.Point(0, 237);
      this.m_statusBar.Name = "m_statusBar";
      this.m_statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                   this.m_statusMsg,
                                                                                   this.m_threadsMsg});
      this.m_statusBar.ShowPanels = true;
      this.m_statusBar.Size = new System.Drawing.Size(368, 24);
      this.m_statusBar.TabIndex = 1;
      // 
      // m_statusMsg
      // 
      this.m_statusMsg.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
      this.m_statusMsg.Width = 252;
      // 
      // QuaroZa
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(368, 261);
      this.Controls.Add(this.m_statusBar);
      this.Controls.Add(this.m_transcript);
      this.Menu = this.mn_main;
      this.Name = "QuaroZa";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Transcript - QuaroZa 1.0 (218) ";
      this.Shown += new System.EventHandler(this.QuaroZa_Shown);
      ((System.ComponentModel.ISupportInitialize)(this.m_statusMsg)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_threadsMsg)).EndInit();
      this.ResumeLayout(false);

    }	

    [STAThread]
    static void Main(string[] args) {
      // Arguments are compared after lower-casing, so "Version" and "CONFIG" also match. Any other
      // argument is ignored.
      for (int i = 0; i < args.Length; i++) {
	if (args[i].ToLower().Equals("config")) {
	  _showConfig = true;
	}
	if (args[i].ToLower().Equals("version")) {
	  _showVersion = true;
	}
      }

      // Settings and the image are loaded later, when the window is first shown, once the window
      // exists to show output.
      Application.Run(new QuaroZa());
    }


    /// <summary>
    /// Pumps pending window messages each time Vm calls this hook.
    /// </summary>
    public void ProcessIdle() {
      Application.DoEvents();
    }

    private void mi_exit_Click(object sender, System.EventArgs e) {
      Close();
    }

    private void mi_save_Click(object sender, System.EventArgs e) {
      Vm.saveImage();
    }

    private void mi_fileIn_Click(object sender, System.EventArgs e) {
      m_openFileDialog.InitialDirectory = Application.StartupPath;
      m_openFileDialog.Filter = "Smalltalk files (*.st)|*.st|All files (*.*)|*.*";
      m_openFileDialog.ShowDialog();
      string filename = m_openFileDialog.FileName;
      // An empty FileName ends the handler before any file is opened.
      if (filename.Length == 0) {
	return;
      }
      
      // The file is opened as text and handed to FileInStream, which reads and files in its
      // contents.
      FileInStream fileIn = new FileInStream(File.OpenText(filename));
      fileIn.FileIn();
    }

    private void mi_fileBrowser_Click(object sender, System.EventArgs e) {
      // Like the other tool items, this opens the tool by evaluating a source expression through
      // Vm.DoIt rather than building a window in C#.
      Vm.DoIt(null, "FileBrowser open");
    }

    private void mi_classBrowser_Click(object sender, System.EventArgs e) {
      Vm.DoIt(null, "ClassBrowser open");
    }

    private void mi_open_workspace_Click(object sender, System.EventArgs e) {
      Vm.DoIt(null, "Workspace open");
    }

    private void QuaroZa_Shown(object sender, System.EventArgs e) {
      // Shown, not Activated, starts setup: without a window manager X11 never activates the
      // window. Setup runs only the first time.
      if (first_shown) {
	first_shown = false;	// prevent any infinite loops
	// Must precede IsDeveloper and LoadImage, which read the licence, image and loader values it
	// fills in.
	getSettings();
		
	bool dev = IsDeveloper();
	this.Text += (dev ? " Developer" : " Runtime");
		
	// When "version" or "config" was given, the image is not loaded and the window just shows that
	// output.
	if (!showVersionInfo()) {  // if there's nothing to tell the user
	  LoadImage();		 // load image by default
	}
      }
    }

    public static void LoadImage() {
      // An existing image file takes precedence. The loader file is used only in developer mode
      // when the image is missing. Exactly one of image and loader is non-null when loadImage is
      // called.
      string image = _imageFile;
      string loader = _loaderFile;
      // Example: with no image file and _dev false, the full path is printed and the method
      // returns before any compiler is registered.
      if (!File.Exists(image)) {
	if (_dev) {
	  if (!File.Exists(loader)) {
	    Console.WriteLine("Loader file ["+Path.GetFullPath(loader)+"] not found.");
	    return;
	  }
	  image = null;
	  Console.WriteLine("Starting loader file ["+loader+"]...");
	} else {
	  Console.WriteLine("Image file ["+Path.GetFullPath(image)+"] not found.");
	  return;
	}
      } else {
	loader = null;
	Console.WriteLine("Loading image file [" + image + "]...");
      }

      // Both compilers are registered before loadImage. The second argument is false for the Basic
      // compiler and true for the Smalltalk compiler.
      Vm.SetBasicCompiler(new DalsavoParser.BasicProxy(), false);
      Vm.SetSmalltalkCompiler(new DalsavoParser.SmalltalkProxy(), true);

      Vm.loadImage(image, loader);
    }

    private void mi_file_out_all_Click(object sender, System.EventArgs e) {
      Vm.DoIt(null, "FileOutStream fileOutAll");
    }

    private static void getSettings() {
      StreamReader reader = null;
      string line;

      try {
	// Any failure to open the file leaves every setting at its default.
	reader = File.OpenText(Settings.DEFAULT_FILENAME);
      } catch (Exception) {
	return;//file doesn't exist or can't be opened
      }

      try {
	// Each line has its "//" comment removed and is trimmed before processLine checks its key.
	// Lines read before an IOException stay applied.
	while ((line = reader.ReadLine()) != null) {
	  processLine(trimComments(line));
	}
      } catch (IOException) {
	return;
      }
      try {
	reader.Close();
      } catch (Exception) {
      }
    }

    private static bool IsDeveloper() {
      if (_lic.Length == 0) {
	_lic += "00000000000";
      }
      // A licence must be at least 11 characters and all digits before VmBase.CheckLicense is
      // consulted. Otherwise developer mode stays off.
      if (_lic.Length < 11) {
	Console.WriteLine("License must be empty or at least 8 digits ["+_lic+"]");
	_dev = false;
	return _dev;
      }
      // Example: "12345678901" passes every check, while "1234567890A" fails at index 10.
      for (int i = 0; i < _lic.Length; i++) {
	if (!char.IsDigit(_lic[i])) {
	  Console.WriteLine("License contains not-numeric characters ["+_lic+"]");
	  _dev = false;
	  return _dev;
	}
      }

      _dev = VmBase.CheckLicense(_lic);
      return _dev;
    }

    private static bool showVersionInfo() {
      bool shown = false;
      if (_showVersion) {
	showVersion();
	shown = true;
      }
      if (_showConfig) {
	showConfiguration();
	shown = true;
      }
      return shown;
    }
	
    private static void processLine(string line) {
      // Keys are case-sensitive and must start the trimmed line. A repeated key overwrites the
      // earlier value, and unrecognised lines are ignored.
      if (line.StartsWith("License:")) {
	setLicense(line);
      } else if (line.StartsWith("Image:")) {
	setImage(line);
      } else if (line.StartsWith("Grammar:")) {
	setGrammar(line);
      } else if (line.StartsWith("Loader:")) {
	setLoader(line);
      } else if (line.StartsWith("Visible:")) {
	setTranscriptVisible(line);
      }
    }

    private static void setGrammar(string line) {
      _grammarFile = getFilename(line);
    }

    private static void setLoader(string line) {
      _loaderFile = getFilename(line);
    }

    private static void setTranscriptVisible(string line) {
      // Only "t" in either case gives true. Any other value, including a missing bracket pair,
      // gives false.
      _transcriptVisible = getFilename(line).ToLower().Equals("t");
    }
	
    private static string trimComments(string line) {
      string shortenedLine = line;
      // Any "//" is cut, even inside brackets. "Image: [a//b]" becomes "Image: [a", which
      // getFilename then turns into "".
      int commentStart = line.IndexOf("//");
      if (commentStart >= 0) {
	shortenedLine = shortenedLine.Substring(0, commentStart);
      }
      return shortenedLine.Trim();
    }

    private static string getFilename(string line) {
      // Only the first "[" and the first "]" are used. "Loader: [boot.st] x" yields "boot.st", and
      // "[]" yields "".
      int begin = line.IndexOf("[");
      int end = line.IndexOf("]");
      // An unclosed bracket or "]" before "[" gives "" instead of a bad Substring call.
      if (begin >= 0 && end >= 0 && end > begin) {
	return line.Substring(begin + 1, end - begin - 1);
      }
      return "";
    }

    private static void setLicense(string line) {
      _lic = getFilename(line);
    }

    private static void setImage(string line) {
      _imageFile = getFilename(line);
      // Vm.ImageFilename is set only when an Image line is present. The default image name is not
      // copied to Vm here.
      Vm.ImageFilename = _imageFile;//save _imageFile on Vm for where it's used
    }

    private static void showConfiguration() {
      //gives same output via config option whether dev or not
      Console.Error.WriteLine("  license -> [" + _lic + "]");
      Console.Error.WriteLine("    image -> [" + _imageFile + "]");
      Console.Error.WriteLine("  grammar -> [" + _grammarFile + "]");
      Console.Error.WriteLine("   loader -> [" + _loaderFile + "]");
      Console.Error.WriteLine("  visible -> [" + _transcriptVisible + "]");
      Console.Error.WriteLine("developer -> [" + _dev + "]");
    }

    private static void showVersion() {
      // The VM name is trimmed so the brackets enclose it without surrounding whitespace.
      Console.Out.WriteLine("  version -> [" + Vm.getVmName().Trim() + "]");
    }

    private void mi_webBrowser_Click(object sender, System.EventArgs e) {
      Vm.DoIt(null, "WebBrowser open");
    }
  }
}
