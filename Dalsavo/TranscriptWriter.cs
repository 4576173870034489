namespace Dalsavo {
  using System;
  using System.IO;
  using System.Text;
  using System.Windows.Forms;
  using System.Runtime.Serialization;

  [Serializable()] public class TranscriptWriter : TextWriter, ISerializable {
    private TextBox m_transcript;
    public TranscriptWriter(TextBox transcript) {
      m_transcript = transcript;
    }
    protected TranscriptWriter(SerializationInfo info, StreamingContext context) {
      m_transcript = null;
    }
    public override Encoding Encoding {
      get {
        return Encoding.Default;
      }
    }
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
    }
    public TextBox GetTextBox() {
      return m_transcript;
    }
    public override void Write(char c) {
      Write(c.ToString());
    }
    public override void Write(string s) {
      // A writer rebuilt by deserialization has no text box, so its output is discarded; a null
      // string writes nothing.
      if (m_transcript == null || s == null) {
        return;
      }
      // Output from another thread, such as the VM's scheduler thread, is passed to the box's own
      // thread: appended from elsewhere, the box's scrolling waits forever on the window system.
      if (m_transcript.InvokeRequired) {
        m_transcript.BeginInvoke(new Action<string>(Write), s);
        return;
      }
      // When the appended text would pass MaxLength, the older first half of the transcript is
      // dropped, so the box keeps its newest output. For example, 30000 characters become the last
      // 15000 before appending.
      if (m_transcript.Text.Length + s.Length > m_transcript.MaxLength) {
        m_transcript.Text = m_transcript.Text.Substring(m_transcript.Text.Length / 2);
      }
      m_transcript.AppendText(s);
    }
    public override void WriteLine(string s) {
      Write(s + NewLine);
    }
  }
}
