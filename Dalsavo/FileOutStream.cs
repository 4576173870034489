using System;
using System.IO;
using Kernel;

namespace Dalsavo {
    /**
     * This class describes a file-out stream.  Objects of this type are
     * created to file an image out to a file in the host environment.
     */
    public class FileOutStream {
        /// <summary>
        /// Width of every comment and separator line, both quote characters included.
        /// </summary>
        private const int width = 60;
        private TextWriter m_textWriter;

        /**
         * Create the stream on the specified file.
         */
        public FileOutStream(string fname) {
            m_textWriter = File.CreateText(fname);
        }

        /**
         * Close the stream.
         */
        public void Close() {
            // Clearing the writer makes a second Close do nothing.
            if (m_textWriter != null) {
                m_textWriter.Close();
                m_textWriter = null;
            }
        }

        /**
         * Send an end-of-chunk marker.
         */
        public void WriteChunkEnd() {
            m_textWriter.WriteLine("!!");
        }

        /**
         * Send a start-of-chunk marker.
         */
        public void WriteChunkStart() {
            m_textWriter.WriteLine("!");
        }

        /**
         * Write the specified comment.
         */
        public void WriteComment(string text) {
            m_textWriter.Write('"');
            m_textWriter.Write(text);
            // Pads the line to width characters: a 10-character text gets 48 spaces, 1+10+48+1 =
            // 60. Text over 58 characters gets no padding.
            for (int i = text.Length + 1; i < width - 1; i++)
                m_textWriter.Write(' ');
            m_textWriter.WriteLine('"');
        }

        /**
         * Write a pretty header with the specified text.
         */
        public void WriteHeader(string name) {
            // The start and end markers bracket the header as a chunk of its own.
            WriteChunkStart();
            WriteSeparator('=');
            WriteComment(" " + name);
            WriteComment(" " + DateTime.Now.ToString("f"));
            WriteSeparator('=');
            WriteChunkEnd();
        }

        /**
         * Write a plain line of text.
         */
        public void WriteLine(string msg) {
            m_textWriter.WriteLine(msg);
        }

        /**
         * Write a comment which is a line of the specified character.
         */
        public void WriteSeparator(char ch) {
            m_textWriter.Write('"');
            // 58 fill characters plus the two quotes make 60.
            for (int i = 1; i < width-1; i++)
                m_textWriter.Write(ch);
            m_textWriter.WriteLine('"');
        }
    }
}
