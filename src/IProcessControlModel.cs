/*
 * Exposes the loaded processes and the currently selected one, and reports changes through
 * INotifyPropertyChanged.
 */
using ProcessControl.Process.Implementation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ProcessControl
{
    public interface IProcessControlModel : INotifyPropertyChanged
    {
        IList<SimpleToolpathProcess> Processes { get; }
        SimpleToolpathProcess SelectedProcess { get; set; }

    }
}
