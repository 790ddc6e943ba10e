/*
 * Loads every file in a folder as a process and keeps them as a list with one selected entry.
 * Setting the list selects its first item. Setting the selection moves the model's handler from
 * the old process to the new one, so a change inside the selected process reaches listeners as a
 * SelectedProcess change.
 */
using ProcessControl.Process.Implementation;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ProcessControl
{
    public class ProcessControlModel: IProcessControlModel
    {
        IList<SimpleToolpathProcess> _Processes;
        SimpleToolpathProcess _SelectedProcess;

        internal ProcessControlModel(string ProcessTableTemplateLocation)
        {
            // Lists only the files directly inside the folder, in an order set by the file system,
            // so which process is selected first can vary.
            IEnumerable<string> TemplateMaterialFiles = Directory.EnumerateFiles(ProcessTableTemplateLocation);
            // This first assignment raises a Processes change but selects nothing, because the
            // list is empty.
            Processes = new List<SimpleToolpathProcess>();
            // ToList reads every file now, and a file that cannot be read as a process throws out
            // of the constructor. For example, a folder with three process files gives three
            // entries, and the first one is selected.
            Processes = TemplateMaterialFiles.Select(filePath => SimpleToolpathProcess.DeserialseSimpleToolpathProcess(filePath)).ToList();
        }

        public IList<SimpleToolpathProcess> Processes
        {
            get
            {
                return _Processes;
            }
            private set
            {
                if (_Processes != value)
                {
                    _Processes = value;
                    OnPropertyChanged(nameof(Processes));
                    if (_Processes != null && _Processes.Count > 0)
                    {
                        SelectedProcess = Processes[0];
                    }
                }
            }
        }

        public SimpleToolpathProcess SelectedProcess
        {
            get
            {
                return _SelectedProcess;
            }
            set
            {
                if (_SelectedProcess != value)
                {
                    if (_SelectedProcess != null)
                    {
                        _SelectedProcess.PropertyChanged -= _SelectedProcess_PropertyChanged;
                    }
                    _SelectedProcess = value;
                    if (_SelectedProcess != null)
                    {
                        _SelectedProcess.PropertyChanged += _SelectedProcess_PropertyChanged;
                    }
                    OnPropertyChanged(nameof(SelectedProcess));
                }
            }
        }

        private void _SelectedProcess_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(SelectedProcess));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string PropertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }
    }
}
