/*
 * Empty result type returned by ITestInitializer.doInitialize; it carries no data.
 */
namespace BribeRix.TestInitializers
{
    public class InitializeResult
    {
    }
}
