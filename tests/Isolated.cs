using System;

namespace QuaroZa.Tests
{
    /// <summary>
    /// Runs a test body in an application domain of its own. Loading an image replaces the
    /// interned symbols that the compiler's static nodes were made from, so a test that loads an
    /// image runs apart from the others.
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
