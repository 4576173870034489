using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dalsavo;
using Kernel;
using Xunit;

namespace QuaroZa.Tests
{
    /// <summary>
    /// The loader's tools, each opened by the expression that its menu item runs and worked
    /// through its controls. Each test boots the loader in an application domain of its own.
    /// </summary>
    public class ClassLibraryTests
    {
        // Pumps window messages while the VM idles, as the transcript window does.
        class Idle : IProcessIdle
        {
            public void ProcessIdle()
            {
                Application.DoEvents();
            }
        }

        // The test's thread plays the program's: its first window stands in for the transcript,
        // on whose thread the tools open their windows, while the menus' expressions run on the
        // scheduler thread. Console output goes to the transcript's text box.
        static TextBox transcript;

        /// <summary>
        /// The console is redirected before the image loads, so output written while loading lands
        /// in the box. The DomainUnload hook runs Shutdown when Isolated.Run unloads the domain.
        /// </summary>
        static void Boot()
        {
            Form window = new Form { Text = "Transcript" };
            transcript = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Parent = window };
            window.Show();
            Console.SetOut(new TranscriptWriter(transcript));
            Vm.AddProcessIdle(new Idle());
            Vm.SetBasicCompiler(new DalsavoParser.BasicProxy(), false);
            Vm.SetSmalltalkCompiler(new DalsavoParser.SmalltalkProxy(), true);
            Vm.loadImage(null, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "QuaroZa.st"));
            AppDomain.CurrentDomain.DomainUnload += delegate { Shutdown(); };
        }

        // Run as the test's domain unloads: closes the windows and stops the scheduler thread's
        // pumping, so that the unload does not abort that thread inside the window system.
        static void Shutdown()
        {
            // The forms are copied into an array first, because disposing a form removes it from
            // OpenForms while that collection is being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
            Vm.AddProcessIdle(null);
            Thread.Sleep(100);
        }

        /// <summary>
        /// Polls the condition every 20 ms while pumping messages, and fails with "timed out" if it
        /// is still false after 20 seconds. A condition that is already true returns at once
        /// without pumping.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Runs the menu's expression and waits for the window with that title.
        static Form Open(string expression, string title)
        {
            // With a null requestor the expression runs on the scheduler thread, and the window
            // appears later, hence the wait.
            Vm.DoIt(null, expression);
            return Window(title);
        }

        static Form Window(string title)
        {
            Form form = null;
            // The assignment inside the lambda captures the matching form so it can be returned
            // once the wait ends. The first open form with exactly that title wins.
            WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title)) != null);
            return form;
        }

        /// <summary>
        /// Depth-first search: a child is checked before its own descendants and before later
        /// siblings. A control matches by Name or by Text, so a button can be found by its caption.
        /// Answers null when nothing matches.
        /// </summary>
        static T Find<T>(Control parent, string nameOrText) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T && (child.Name == nameOrText || child.Text == nameOrText))
                    return (T)child;
                T found = Find<T>(child, nameOrText);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void Click(Form form, string text)
        {
            Find<Button>(form, text).PerformClick();
        }

        static void Select(ListBox list, string item)
        {
            // An item not in the list gives IndexOf -1, which clears the selection instead of
            // selecting anything.
            list.SelectedIndex = Items(list).ToList().IndexOf(item);
        }

        static string[] Items(ListBox list)
        {
            return list.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Fact]
        public void WorkspacePrintsAnswersAndShowsErrors()
        {
            Isolated.Run(Workspace);
        }

        static void Workspace()
        {
            Boot();
            Form workspace = Open("Workspace open", "Workspace");
            TextBox text = Find<TextBox>(workspace, "text");

            text.Text = "3 + 4";
            Click(workspace, "Print it");
            // Print it appends a space and the answer after the expression, so "3 + 4" becomes "3
            // + 4 7".
            WaitFor(() => text.Text == "3 + 4 7");

            text.Text = "Answer := 6 * 7. 3 + 4";
            // Selects the first fifteen characters, "Answer := 6 * 7", so Do it runs only that
            // statement: the global is set and the text stays unchanged.
            text.Select(0, 15);
            Click(workspace, "Do it");
            // The as int? conversion gives null for an unset or non-integer global, so the wait
            // keeps polling until Answer holds 42.
            WaitFor(() => Vm.Eval("^Answer") as int? == 42);
            Assert.Equal("Answer := 6 * 7. 3 + 4", text.Text);

            text.Text = "3 foo";
            Click(workspace, "Print it");
            // A runtime error and a parse error are both reported by appending the message to the
            // workspace text.
            WaitFor(() => text.Text == "3 foo method foo not found");
            text.Text = "3 +";
            Click(workspace, "Do it");
            WaitFor(() => text.Text.StartsWith("3 + unexpected token"));

            text.Text = "1 to: 100 do: [:i | Transcript show: i printString; cr]";
            Click(workspace, "Do it");
            // A hundred lines written from Smalltalk pass through the console redirection, and the
            // wait ends once the last two have reached the transcript box.
            WaitFor(() => transcript.Text.EndsWith("99" + Environment.NewLine + "100" + Environment.NewLine));
        }

        [Fact]
        public void ClassBrowserDefinesAClassInstallsEditedMethodsAndFindsSenders()
        {
            Isolated.Run(ClassBrowser);
        }

        static TreeNode Node(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                // Depth-first over the tree, a node before its children.
                TreeNode found = node.Text == text ? node : Node(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        static void ClassBrowser()
        {
            Boot();
            Form browser = Open("ClassBrowser open", "Class Browser");
            TreeView classes = Find<TreeView>(browser, "classes");
            ListBox selectors = Find<ListBox>(browser, "selectors");
            TextBox source = Find<TextBox>(browser, "source");

            // Selecting a class shows a subclass template in the source box, and accepting text of
            // that form defines a new class.
            classes.SelectedNode = Node(classes.Nodes, "Object");
            Assert.StartsWith("Object subclass: #NameOfSubclass", source.Text);
            source.Text = "Object subclass: #Probe instanceVariableNames: '' classVariableNames: ''";
            Click(browser, "Accept");
            // With Probe selected, Accept compiles the source as a method of Probe. Since caller
            // sends answer, getting 43 shows that both methods were installed.
            classes.SelectedNode = Node(classes.Nodes, "Probe");
            source.Text = "answer\n\t^42";
            Click(browser, "Accept");
            source.Text = "caller\n\t^self answer + 1";
            Click(browser, "Accept");
            Assert.Equal(43, Vm.Eval("^Probe new caller"));

            Select(selectors, "answer");
            // Selecting a selector loads its source back unchanged, tabs and line breaks included.
            Assert.Equal("answer\n\t^42", source.Text);
            source.Text = "answer\n\t^99";
            Click(browser, "Accept");
            // After answer is recompiled to answer 99, caller answers 100, so the existing method
            // that sends answer picks up the replacement.
            Assert.Equal(100, Vm.Eval("^Probe new caller"));

            Select(selectors, "answer");
            // Senders opens a window titled after the selector. Its list names each sender as
            // Class>>selector, and the found method's source appears in its source box.
            Click(browser, "Senders");
            Form senders = Window("Senders of answer");
            ListBox found = Find<ListBox>(senders, "methods");
            Assert.Equal(new[] { "Probe>>caller" }, Items(found));
            Assert.Equal("caller\n\t^self answer + 1", Find<TextBox>(senders, "source").Text);
        }

        [Fact]
        public void FileBrowserListsAFolderAndFilesInTheSelectedFile()
        {
            Isolated.Run(FileBrowser);
        }

        static void FileBrowser()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Chunks open with "!" and close with "!!". The $MethodsFor chunk names the class that
            // the following method chunk is compiled into.
            string code = "!\nObject subclass: #FiledProbe instanceVariableNames: '' classVariableNames: ''\n!!\n"
                + "!\n$MethodsFor FiledProbe\n!!\n!\nanswer\n\t^42\n!!\n";
            File.WriteAllText(Path.Combine(folder, "probe.st"), code);
            Boot();
            try
            {
                Form browser = Open("FileBrowser open", "File Browser");
                TextBox path = Find<TextBox>(browser, "folder");
                ListBox files = Find<ListBox>(browser, "files");
                // OnKeyDown is protected, so it is reached through reflection to simulate pressing
                // Return in the folder box, which makes the browser list that folder.
                MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
                path.Text = folder;
                onKeyDown.Invoke(path, new object[] { new KeyEventArgs(Keys.Return) });
                Assert.Equal(new[] { "probe.st" }, Items(files));

                Select(files, "probe.st");
                // The selected file's contents are shown verbatim.
                Assert.Equal(code, Find<TextBox>(browser, "text").Text);
                Click(browser, "File in");
                Assert.Equal(42, Vm.Eval("^FiledProbe new answer"));
            }
            finally
            {
                // The folder is created before Boot so the browser has a file to list, and it is
                // deleted even when an assertion fails.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WebBrowserShowsTheStartPage()
        {
            Isolated.Run(WebBrowser);
        }

        static void WebBrowser()
        {
            Boot();
            Form window = Open("WebBrowser open", "Web Browser");
            Dalsavo.WebBrowser browser = window.Controls.OfType<Dalsavo.WebBrowser>().Single();
            // The page can load after the window opens, so the HTML is polled until it holds the
            // start page's heading.
            WaitFor(() => browser.Html.Contains("<h1>QuaroZa</h1>"));
        }

        [Fact]
        public void FileOutAllWritesAFileThatAFreshImageFilesBackIn()
        {
            string home = Environment.CurrentDirectory;
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // The current directory belongs to the process, so both isolated domains see this
            // folder. FileOutAll.st and classes.txt written by one are read back by the other.
            Environment.CurrentDirectory = folder;
            try
            {
                Isolated.Run(FileOutAll);
                Isolated.Run(FileBackIn);
            }
            finally
            {
                // The current directory is restored before the folder is deleted, since a folder
                // in use as the current directory may not be deletable.
                Environment.CurrentDirectory = home;
                Directory.Delete(folder, true);
            }
        }

        // Every class from the root down: its superclass, variables, mapped type and methods.
        static string Classes()
        {
            StringBuilder listing = new StringBuilder();
            AddClass(Vm.Root(), listing);
            return listing.ToString();
        }

        static void AddClass(VClass aClass, StringBuilder listing)
        {
            // Each class gives its definition line, then its instance-side and class-side methods
            // sorted by selector, so the listing does not depend on the methods' stored order.
            // Subclasses follow recursively in the order GetSubclasses gives.
            listing.AppendLine(aClass.StoreString());
            foreach (VBehavior behavior in new VBehavior[] { aClass, aClass.MetaClass() })
                foreach (VSymbol selector in behavior.GetMethodSelectors().OrderBy(s => s.ToString()))
                    listing.AppendLine(behavior + ">>" + behavior.LookupSelectorLocally(selector).Text());
            foreach (VClass subclass in aClass.GetSubclasses())
                AddClass(subclass, listing);
        }

        static void FileOutAll()
        {
            Boot();
            Vm.DoIt(null, "FileOutStream fileOutAll");
            // Waits for the transcript's report that the file-out finished before listing the same
            // image's classes.
            WaitFor(() => transcript.Text.Contains("Filed out FileOutAll.st"));
            File.WriteAllText("classes.txt", Classes());
        }

        static void FileBackIn()
        {
            // Runs in a fresh domain: installs the compiler, builds a bare image and files the
            // written source in. The listing must then equal the saved one, and that saved listing
            // is checked to include the loader's classes such as Workspace.
            Vm.SetSmalltalkCompiler(new DalsavoParser.SmalltalkProxy(), true);
            new ImageBuilder().Build();
            new FileInStream(File.OpenText("FileOutAll.st")).FileIn();
            Assert.Contains("Object subclass: #Workspace", File.ReadAllText("classes.txt"));
            Assert.Equal(File.ReadAllText("classes.txt"), Classes());
        }

        [Fact]
        public void HandlersRunBlocksWithTheEventsArgumentsAndOnlyForTheirRequestor()
        {
            Isolated.Run(Handlers);
        }

        static void Handlers()
        {
            Boot();
            // Handler on: answers a .NET EventHandler that runs the block when invoked, and the
            // block's assignment to Clicked shows it ran.
            EventHandler click = (EventHandler)Vm.Eval("^Handler on: [Clicked := true]");
            click(null, EventArgs.Empty);
            Assert.Equal(true, Vm.Eval("^Clicked"));

            // onKey: answers a KeyEventHandler whose block receives the event. Its keyValue equals
            // the Keys value as an int.
            KeyEventHandler key = (KeyEventHandler)Vm.Eval("^Handler onKey: [:event | Key := event keyValue]");
            key(null, new KeyEventArgs(Keys.A));
            Assert.Equal((int)Keys.A, Vm.Eval("^Key"));

            Vm.VmEventDelegate answer = (Vm.VmEventDelegate)Vm.Eval(
                "Requestor := Object new. ^HandlerVm for: Requestor on: [:event | Answer := event message]");
            // A sender other than the requestor the delegate was made for is ignored, so Answer
            // stays nil. The same call with the requestor as sender runs the block with the
            // event's message.
            answer(new object(), new VmEventArgs(1));
            Assert.Same(Vm.NilObject(), Vm.Eval("^Answer"));
            answer(Vm.Eval("^Requestor"), new VmEventArgs(2));
            Assert.Equal(2, Vm.Eval("^Answer"));
        }

        [Fact]
        public void HaltCurrentProcessStopsALoopingProcess()
        {
            Isolated.Run(Halt);
        }

        static void Halt()
        {
            Boot();
            // Any object can identify the DoIt, and VmEvent is raised with it as sender when that
            // run ends.
            object requestor = new object();
            ManualResetEvent ended = new ManualResetEvent(false);
            Vm.VmEvent += (sender, e) => { if (sender == requestor) ended.Set(); };
            Vm.DoIt(requestor, "[true] whileTrue");
            // The endless loop must still be running after half a second, and must end within five
            // seconds of the halt.
            Assert.False(ended.WaitOne(500));
            Vm.HaltCurrentProcess();
            Assert.True(ended.WaitOne(5000));
        }
    }
}
