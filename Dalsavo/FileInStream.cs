using System;
using System.IO;
using Kernel;

namespace Dalsavo
{
    /**
    * This class describes a file-in stream. Objects of
    * this type are created to file a file in the host
    * environment.
    */
    public class FileInStream {
        private bool m_chunkStart;
        private System.IO.TextReader m_textReader;

        /**
         * Initialize the stream header to unread.
         */
        public FileInStream(System.IO.TextReader reader) {
            m_chunkStart = true;
            m_textReader = reader;
        }

        /**
        * This method reads an input stream chunking the
        * input into methods and classes and compiling and
        * installing each.
        */
        public void FileIn() {
            bool isExpression = false;
            string text;
            VBehavior currentClass = Vm.NilObject().GetClass();
            while( (text = ReadChunk()) != null ) {
                text = text.Trim();
                if(text.StartsWith("$MethodsFor")) {
                    isExpression = false;
                    currentClass = FindClass(currentClass, text);
                } else if(text.StartsWith("$ClassMode")) {
                    isExpression = false;
                } else if(text.StartsWith("$CommandMode")) {
                    isExpression = true;
                } else if(text.Length == 0) {
                // an empty chunk holds nothing to file in
                } else if(isExpression) {
                    ProcessScheduler.Evaluate(null, text);
                } else if(char.IsUpper(text[0])) {
                    currentClass.AddSubclass(text);
                } else if(text.StartsWith("nil subclass:")) {
                // do nothing
                } else {
                    Vm.CompileMethodAndInstallInClass(text, currentClass);
                }
            }
        }

        private VBehavior FindClass(VBehavior current, string chunk) {
            VBehavior result = current;
            string[] tokens = chunk.Split(' ');
            VClass c = Kernel.VmBase.ClassNamed(tokens[1]);
            current = c;
            if(c != null)
                result = current;
            if(tokens.Length > 2 && tokens[2] == "class") {
                result = result.GetClass();
            }
            return result;
        }

        /**
         * Read an input chunk.
         */
        public string ReadChunk() {
            if(m_textReader == null)
                return null;

            string s = "";
            string line;

            // scan for a line holding only !
            do {
                line = m_textReader.ReadLine();
                if(line == null) {
                    m_textReader.Close();
                    m_textReader = null;
                    return null;
                }
                line = line.Trim();
            } while(line != "!");

            m_chunkStart = false;

            while( (line = m_textReader.ReadLine()) != null) {
                if(line == "!!") {
                    m_chunkStart = true;
                    return s;
                }
                s = s + line + Environment.NewLine;
            }
            m_textReader.Close();
            m_textReader = null;
            return null;
        }
    }
}
