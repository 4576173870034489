using System;

namespace QuaroZa.Tests
{
    /// <summary>
    /// Runs a test body in an application domain of its own. Loading an image or starting the
    /// scheduler replaces or keeps the VM's shared state, so such a test runs apart from the others.
    /// </summary>
    static class Isolated
    {
        // The body finds data, when given, as the domain's "data".
        public static void Run(CrossAppDomainDelegate body, object data = null)
        {
            AppDomain domain = AppDomain.CreateDomain("isolated", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("body", body);
                domain.SetData("data", data);
                domain.DoCallBack(RunBody);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        // Assertion failures can't cross domains, so their text does.
        static void RunBody()
        {
            try
            {
                ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("body"))();
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
    }
}
