namespace DalsavoParser;

using Kernel;
using Dalsavo;

/// <summary>
/// Implements both the compiler and parser contracts by forwarding each call, except the
/// three-argument ParseMethod, to the proxy it creates.
/// </summary>
public class BasicProxy : z_bo_z, ICompiler, IParser
{
    /// <summary>
    /// The compiler built over this parser; every delegating member goes through it.
    /// </summary>
    private ICompilerProxy m_compilerProxy;

    public BasicProxy()
    {
        // Built with this instance, so the proxy exists from construction on and the forwarding
        // members need no null check.
        m_compilerProxy = new World(this);
    }

    public IAbstractNode ParseMethod(string text, bool install, ICompileFactory f)
    {
        return null;
    }

    public VCompiledMethod CompileMethod(string text)
    {
        return m_compilerProxy.CompileMethod(text);
    }

    public VCompiledMethod CompileMethod(VBehavior currentClass, string text, bool install)
    {
        // Passes the class, source text and install flag through unchanged and returns the proxy's
        // result.
        return m_compilerProxy.CompileMethod(currentClass, text, install);
    }

    public IAbstractNode ParseMethod(string text)
    {
        return m_compilerProxy.ParseMethod(text);
    }

    public VClass ParseSubclass(VBehavior currentClass, string text)
    {
        return m_compilerProxy.ParseSubclass(currentClass, text);
    }
}
