/*
 * Runs the real program end to end. Each run gets a temporary folder holding a settings file, and
 * the executable's assembly runs on a separate thread inside a new application domain, with that
 * folder as the current directory. An Idle handler installed in that domain beforehand waits for
 * the main window to finish setting up. It then clicks the requested File menu items, stores the
 * title and transcript text in the domain's data, and clicks Exit so that ExecuteAssembly returns.
 * Other tests build and save an image for the program to load, file in chunked source, and check
 * how the transcript writer trims its text.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Dalsavo;
using Kernel;
using Xunit;

namespace QuaroZa.Tests
{
    public class ProgramTests
    {
        static string Folder(string settings)
        {
            // A random name under the temp folder keeps runs apart. The settings file is written
            // under the program's default settings name.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllText(Path.Combine(folder, Settings.DEFAULT_FILENAME), settings);
            return folder;
        }

        static string Run(string settings, string[] args, params string[] fileMenu)
        {
            return RunIn(Folder(settings), args, fileMenu);
        }

        // Starts QuaroZa.exe with the arguments, in a folder holding the settings file and in an
        // application domain of its own, as a user starts it. Once the window is set up, the File
        // menu items named are clicked, then Exit. Answers the window's title and transcript.
        static string RunIn(string folder, string[] args, params string[] fileMenu)
        {
            string current = Environment.CurrentDirectory;
            AppDomain domain = AppDomain.CreateDomain("program", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                Environment.CurrentDirectory = folder;
                domain.SetData("fileMenu", fileMenu);
                domain.DoCallBack(WhenSetUp);
                Thread program = new Thread(() =>
                {
                    // ExecuteAssembly runs the program's entry point with the arguments. An
                    // AppDomainUnloadedException from it is caught so the thread ends without an
                    // unhandled exception.
                    try { domain.ExecuteAssembly(typeof(Dalsavo.QuaroZa).Assembly.Location, args); }
                    catch (AppDomainUnloadedException) { }
                });
                program.Start();
                // A program that never reaches a set-up window or Exit fails the test after a
                // minute instead of hanging it.
                Assert.True(program.Join(TimeSpan.FromMinutes(1)), "The program did not set up and exit.");
                // The text stored by the Idle handler is read back across the domain boundary, and
                // is null if the handler never stored it.
                return (string)domain.GetData("window");
            }
            finally
            {
                // The current directory is process-wide, so it is restored before the domain is
                // unloaded.
                Environment.CurrentDirectory = current;
                AppDomain.Unload(domain);
            }
        }

        static void WhenSetUp()
        {
            Application.Idle += (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is Dalsavo.QuaroZa);
                // Idle fires repeatedly. Until the main form exists and its title ends with
                // Runtime the handler does nothing, so no clicks happen before set-up is done.
                if (form == null || !form.Text.EndsWith("Runtime"))
                    return;
                MenuItem file = form.Menu.MenuItems[0];
                foreach (string text in (string[])AppDomain.CurrentDomain.GetData("fileMenu"))
                    file.MenuItems.Cast<MenuItem>().Single(i => i.Text == text).PerformClick();
                // The record is taken after the requested items have run, so their messages are
                // part of the transcript text.
                AppDomain.CurrentDomain.SetData("window", form.Text + Environment.NewLine + form.Controls.OfType<TextBox>().Single().Text);
                file.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Exit").PerformClick();
            };
        }

        [Fact]
        public void WithoutAnImageOrLicenceItRunsAndRefusesToSave()
        {
            // Uses the default settings file from the current directory. No image file is found
            // and no developer licence is set, so clicking Save only writes the refusal.
            string window = Run(File.ReadAllText(Settings.DEFAULT_FILENAME), new string[0], "Save");

            Assert.StartsWith("Transcript - QuaroZa 1.0 (218)  Runtime" + Environment.NewLine + "Image file [", window);
            Assert.Contains("QuaroZa.im] not found.", window);
            Assert.EndsWith("Image not saved." + Environment.NewLine + "Saving image requires developer license." + Environment.NewLine, window);
        }

        [Fact]
        public void VersionAndConfigShowTheSettingsInsteadOfLoading()
        {
            // The settings text mixes comment lines, leading spaces and trailing comments, and
            // gives a licence with a non-digit, which is reported. With version and config as
            // arguments the program prints the settings and loads no image. An empty licence shows
            // as eleven zeros.
            string window = Run("// settings\n  Image:[my.im] // the image\nGrammar:[g.txt]\nColour:[blue]\nVisible:[T]\nLicense:[1234567890x]\n",
                new[] { "version", "config" });

            Assert.Contains("License contains not-numeric characters [1234567890x]", window);
            Assert.Contains("  version -> [QuaroZa 1.0 (218)]", window);
            Assert.Contains(string.Join(Environment.NewLine, "  license -> [1234567890x]", "    image -> [my.im]",
                "  grammar -> [g.txt]", "   loader -> []", "  visible -> [True]", "developer -> [False]"), window);
            Assert.DoesNotContain("Image file", window);

            Assert.Contains("  license -> [00000000000]", Run("License:[]\n", new[] { "config" }));
        }

        [Fact]
        public void AnImageBuiltFromTheLoaderIsLoadedAtStart()
        {
            string folder = Folder(File.ReadAllText(Settings.DEFAULT_FILENAME));
            // The image is built in a separate domain, with its target path passed as data, so the
            // program later starts in a folder that holds it.
            Isolated.Run(BuildAndSaveImage, Path.Combine(folder, "QuaroZa.im"));

            string window = RunIn(folder, new string[0]);

            Assert.Contains("Loading image file [QuaroZa.im]...", window);
            // The transcript shows the load message, then the count of objects read, then Started
            // from the startup string run after loading.
            Assert.Matches("image saved .*\\n\\d+ objects read\\r?\\nStarted", window);
        }

        // Boots from the loader and saves, as a developer does, calling the kernel past the
        // licence check.
        static void BuildAndSaveImage()
        {
            Vm.SetSmalltalkCompiler(new DalsavoParser.SmalltalkProxy(), true);
            Vm.loadImage(null, "QuaroZa.st");
            Vm.Eval("Greeting := ['Started']");
            // The startup string is saved with the image, and the Greeting block, also saved,
            // supplies the text it shows.
            Vm.SetStartupString("Transcript show: Greeting value");
            Vm.ImageFilename = (string)AppDomain.CurrentDomain.GetData("data");
            new ImageLoader().SaveImage();
        }

        [Fact]
        public void FileInDefinesClassesAndMethods()
        {
            new ImageBuilder().Build();
            Vm.SetSmalltalkCompiler(new DalsavoParser.SmalltalkProxy(), true);
            // Three chunks: the class definition, a class-side new primitive and an instance
            // method. So up answers 41 + 1.
            string st = "!\nObject subclass: #Counter instanceVariableNames: 'count' classVariableNames: ''\n!!\n" +
                "!\n$MethodsFor Counter class\n!!\n!\nnew\n<primitive: 'Dalsavo.VClass' 'CreateInstance'>\n!!\n" +
                "!\n$MethodsFor Counter\n!!\n!\nup\ncount := 41. ^count + 1\n!!\n";

            new FileInStream(new StringReader(st)).FileIn();

            Assert.Equal(42, Vm.Eval("^Counter new up"));
        }

        [Fact]
        public void TranscriptTakesEveryWriteAndDropsItsOlderHalfWhenFull()
        {
            TextBox box = new TextBox { Multiline = true, MaxLength = 20 };
            TextWriter transcript = new TranscriptWriter(box);
            // Writing 18 characters and then 3 would pass the box's MaxLength of 20, so the older
            // half is dropped. The box keeps 9abcdefgh plus XYZ, 12 characters.
            transcript.Write("0123456789abcdefgh");
            transcript.Write("XYZ");
            Assert.Equal("9abcdefghXYZ", box.Text);
            // A null string writes nothing, while a single character and a line break are
            // appended.
            transcript.Write((string)null);
            transcript.Write('!');
            transcript.WriteLine();
            Assert.Equal("9abcdefghXYZ!" + transcript.NewLine, box.Text);
        }
    }
}
