/*
 * VM error whose ToString answers only the message, leaving out the type name and stack trace.
 */
using System;

namespace Dalsavo {
public class VmException : Exception {

	public VmException() : base() {}

	public VmException(string message) : base(message) {}

	public VmException(string message, Exception inner) : base(message, inner) {}

	public override string ToString() {return Message;}
	}
}
