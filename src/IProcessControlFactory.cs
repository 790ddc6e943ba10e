/*
 * Declares how to build a process control model from a folder, load one process from an XML file,
 * and write a sample process file.
 */
using ProcessControl.Process.Implementation;

namespace ProcessControl
{
    public interface IProcessControlFactory
    {
        IProcessControlModel GetProcessControlModel(string ProcessTableTemplateLocation);
        SimpleToolpathProcess ConstructProcess(string processXMLAddress);
        [System.Obsolete("Test Method")]
        void DebugSerialiseProcess(string processXMLAddress);

    }
}
