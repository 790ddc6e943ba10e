/*
 * Implements the factory by passing calls straight to ProcessControlModel and to the static XML
 * reader and writer on SimpleToolpathProcess, with no state or checks of its own.
 */
using ProcessControl.Process.Implementation;

namespace ProcessControl
{
    public class ProcessControlFactory: IProcessControlFactory
    {
        public IProcessControlModel GetProcessControlModel(string ProcessTableTemplateLocation)
        {
            // Every file in the given folder is loaded as a process when the model is built.
            return new ProcessControlModel(ProcessTableTemplateLocation);
        }

        public SimpleToolpathProcess ConstructProcess(string processXMLAddress)
        {
            return SimpleToolpathProcess.DeserialseSimpleToolpathProcess(processXMLAddress);
        }

        public void DebugSerialiseProcess(string processXMLAddress)
        {
            SimpleToolpathProcess.SerialseSimpleToolpathProcess(processXMLAddress);
        }
    }
}
