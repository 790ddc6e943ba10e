/*
 * Tests the library through IProcessControlFactory, each in its own temporary folder that is
 * created with the test class instance and deleted in Dispose. Most tests write the built-in
 * sample with DebugSerialiseProcess and then read it back with ConstructProcess or
 * GetProcessControlModel. They check the loaded names, units, types and values, and how a model
 * selects among several templates. They also check that change notices are raised once for a new
 * value and not for a repeated one. Lookups of unknown IDs and loads of files that are not
 * templates are expected to throw.
 */
using AdditiveTypes.Parameter;
using ProcessControl.Implementation.Parameter;
using ProcessControl.Process.Implementation;
using ProcessControl.Process.Implementation.Parameter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using Xunit;

namespace ProcessControl.Tests
{
    /// <summary>
    /// Each job of the library, through the public factory, on files in a temporary folder.
    /// </summary>
    public class ProcessControlFactoryTests : IDisposable
    {
        private readonly IProcessControlFactory _Factory = new ProcessControlFactory();
        /// <summary>
        /// Each test gets its own instance, so every test starts with a new, empty folder.
        /// </summary>
        private readonly string _Folder = Directory.CreateTempSubdirectory("ProcessControlTests").FullName;

        public void Dispose()
        {
            // Deletes recursively so that the templates and other files a test wrote go with the
            // folder.
            Directory.Delete(_Folder, true);
        }

        /// <summary>
        /// Returns the full path so the test can load the file directly or rely on it being in the
        /// folder.
        /// </summary>
        private string WriteSample(string FileName)
        {
            string SampleFile = Path.Combine(_Folder, FileName);
#pragma warning disable CS0618 // DebugSerialiseProcess is marked obsolete as a test method
            _Factory.DebugSerialiseProcess(SampleFile);
#pragma warning restore CS0618
            return SampleFile;
        }

        /// <summary>
        /// The list fills as events arrive, so after the actions it holds every changed property
        /// name in the order raised.
        /// </summary>
        private static List<string> RecordChanges(INotifyPropertyChanged Source)
        {
            List<string> Changes = new List<string>();
            Source.PropertyChanged += (Sender, Change) => Changes.Add(Change.PropertyName);
            return Changes;
        }

        [Fact]
        public void SampleWrittenByDebugSerialiseProcessLoadsThroughConstructProcess()
        {
            SimpleToolpathProcess Process = _Factory.ConstructProcess(WriteSample("sample.xml"));

            Assert.Equal("Test WAAM", Process.Name);
            Assert.Equal("General Process Parameters", Process.GeneralProcessParameters.Name);
            Assert.Equal(5, Process.GeneralProcessParameters.Parameters.Count);
            IParameter Current = Process.GeneralProcessParameters.GetParameter("Current");
            Assert.Equal("100", Current.Value);
            Assert.Equal("A", Current.Units);
            Assert.Equal(typeof(double), Current.Type);
        }

        [Fact]
        public void ModelLoadsEveryTemplateInTheFolderAndSelectsOne()
        {
            // This model is built before any file exists, to check that an empty folder gives no
            // processes and a null selection.
            IProcessControlModel EmptyModel = _Factory.GetProcessControlModel(_Folder);
            WriteSample("first.xml");
            WriteSample("second.xml");

            IProcessControlModel Model = _Factory.GetProcessControlModel(_Folder);

            Assert.Empty(EmptyModel.Processes);
            Assert.Null(EmptyModel.SelectedProcess);
            Assert.Equal(2, Model.Processes.Count);
            Assert.Contains(Model.SelectedProcess, Model.Processes);
        }

        [Fact]
        public void SelectingAnotherProcessRaisesOneChangeAndReselectingRaisesNone()
        {
            WriteSample("first.xml");
            WriteSample("second.xml");
            IProcessControlModel Model = _Factory.GetProcessControlModel(_Folder);
            // Takes whichever of the two processes is not selected, so the first assignment is a
            // real change.
            SimpleToolpathProcess Other = Model.Processes[0] == Model.SelectedProcess ? Model.Processes[1] : Model.Processes[0];
            List<string> Changes = RecordChanges(Model);

            Model.SelectedProcess = Other;
            // Assigning the same process again must raise nothing, so exactly one notice is
            // expected.
            Model.SelectedProcess = Other;

            Assert.Same(Other, Model.SelectedProcess);
            Assert.Equal(new[] { nameof(IProcessControlModel.SelectedProcess) }, Changes);
        }

        [Fact]
        public void ParameterAndSetNameRaiseOneChangeForANewValueOnly()
        {
            ProcessParameterSet ParameterSet = _Factory.ConstructProcess(WriteSample("sample.xml")).GeneralProcessParameters;
            IParameter Current = ParameterSet.GetParameter("Current");
            // IParameter does not declare INotifyPropertyChanged, so the notification is reached
            // through a cast.
            List<string> Changes = RecordChanges((INotifyPropertyChanged)Current);
            List<string> SetChanges = RecordChanges(ParameterSet);

            Current.Value = "120";
            Current.Value = "120";
            ParameterSet.Name = "Welding";
            ParameterSet.Name = "Welding";
            // The count check below expects five afterwards, so adding through the Parameters list
            // must not change the set.
            ParameterSet.Parameters.Add(new ProcessParameter("Extra", "", "Extra", typeof(double), "", "1"));

            Assert.Equal("Current", Current.ID);
            Assert.Equal("120", ParameterSet.GetParameter("Current").Value);
            Assert.Equal(new[] { nameof(IParameter.Value) }, Changes);
            Assert.Equal(new[] { nameof(IParameterSet.Name) }, SetChanges);
            Assert.Equal(5, ParameterSet.Parameters.Count);
            // An unknown ID throws, and the message must name the ID.
            ArgumentException Unknown = Assert.Throws<ArgumentException>(() => ParameterSet.GetParameter("Amps"));
            Assert.Equal("Unable to get parameter of ID Amps", Unknown.Message);
        }

        [Fact]
        public void FileThatIsNotATemplateFailsToLoad()
        {
            File.WriteAllText(Path.Combine(_Folder, "notes.txt"), "not a template");

            Assert.Throws<SerializationException>(() => _Factory.ConstructProcess(Path.Combine(_Folder, "notes.txt")));
            // The folder's only file is not a template, so building the model from the folder
            // throws as well.
            Assert.Throws<SerializationException>(() => _Factory.GetProcessControlModel(_Folder));
        }
    }
}
