/*
 * Contract for initializers: doInitialize returns an InitializeResult and reports progress and
 * text through the two events.
 */
using System.ComponentModel;

namespace BribeRix.TestInitializers
{
    interface ITestInitializer
    {
        InitializeResult doInitialize();

        event ProgressChangedEventHandler ProgressChanged;
        event InformationEventHandler UploadInformation;

    }
}
