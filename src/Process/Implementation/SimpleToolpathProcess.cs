/*
 * Describes one toolpath process as a name plus a general parameter set, written to and read from
 * indented XML with DataContractSerializer. A static writer builds a fixed sample process and
 * saves it to a given path. An internal reader loads a process from a path, and because the
 * constructor is private, code outside this class gets instances only through that reader.
 * ProcessControlModel attaches handlers to PropertyChanged to pass on changes of the selected
 * process.
 */
using ProcessControl.Process.Implementation.Parameter;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml;
using AdditiveTypes.Parameter;
using ProcessControl.Implementation.Parameter;

namespace ProcessControl.Process.Implementation
{
    [DataContract]
    public class SimpleToolpathProcess
    {
        /// <summary>
        /// Saved by field, so neither the private setter nor the read-only GeneralProcessParameters
        /// accessor prevents it from being restored.
        /// </summary>
        [DataMember]
        private ProcessParameterSet _ProcessParameterSet;
        [DataMember]
        public string Name { get; private set; }

        public ProcessParameterSet GeneralProcessParameters
        {
            get
            {
                return _ProcessParameterSet;
            }
        }

        public static void SerialseSimpleToolpathProcess(string processXmlFile)
        {
            // The sample holds five double-typed parameters stored as strings, such as a wire feed
            // speed of "0.083333" m/s and a current of "100" A.
            SimpleToolpathProcess SimpleProcessTest = new SimpleToolpathProcess()
            {
                Name = "Test WAAM",
                _ProcessParameterSet = new ProcessParameterSet("General Process Parameters", new List<ProcessParameter>()
                {
                    new ProcessParameter("WireFeedSpeed", "", "Wire Feed Speed", typeof(double), "m/s", "0.083333" ),
                    new ProcessParameter("TravelSpeed", "", "Travel Speed", typeof(double), "m/s", "0.008" ),
                    new ProcessParameter("EPENBalance", "", "EP / EN Balance", typeof(double), "", "5" ),
                    new ProcessParameter("Current", "", "Current", typeof(double), "A", "100" ),
                    new ProcessParameter("LayerWaitTime", "", "Layer Wait Time", typeof(double), "s", "60" ),                    
                })
            };

            DataContractSerializer serializer = new DataContractSerializer(typeof(SimpleToolpathProcess));
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            // XmlWriter.Create creates or overwrites the file at this path, and the using block
            // flushes and closes it after writing.
            using (var w = XmlWriter.Create(processXmlFile, settings))
            {
                serializer.WriteObject(w, SimpleProcessTest);
            }
        }

        internal static SimpleToolpathProcess DeserialseSimpleToolpathProcess(string processXmlFile)
        {
            DataContractSerializer serializer = new DataContractSerializer(typeof(SimpleToolpathProcess));
            using (var xmlreader = XmlReader.Create(processXmlFile))
            {
                return (SimpleToolpathProcess)serializer.ReadObject(xmlreader);
            }
        }

        private SimpleToolpathProcess()
        {            
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string PropertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }
    }
}
