/*
 * Before any test in the assembly runs, deploys the database project and then generates its data,
 * in that order.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.VisualStudio.TeamSystem.Data.UnitTesting;

namespace userwebfiles
{
    [TestClass]
    public class DatabaseSetup
    {
        [AssemblyInitialize]
        public static void IntializeAssembly(TestContext ctx)
        {
            DatabaseTestClass.TestService.DeployDatabaseProject();
            DatabaseTestClass.TestService.GenerateData();
        }
    }
}
