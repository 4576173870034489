/*
 * Carries either a plain value or an exception through an event. For an exception, Message holds
 * the exception's ToString text and HasException answers true.
 */
using System;

namespace Dalsavo {
public class VmEventArgs : EventArgs {

	private Object m_val;
	private Exception m_exception = null;

		public VmEventArgs(Object val) {m_val = val;}

	//For exceptions during script
		public VmEventArgs(Exception e) {m_exception = e; m_val = e.ToString();}

		public bool HasException() {return (m_exception != null);}

		public Object Message {
			get {return m_val;}
				}
}
}
