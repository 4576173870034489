/*
 * Declares one callback, ProcessIdle, through which an implementer runs its idle-time work.
 */
namespace Kernel {
public interface IProcessIdle {
    void ProcessIdle();
	}
}
