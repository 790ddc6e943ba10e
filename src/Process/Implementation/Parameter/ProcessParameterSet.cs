/*
 * Groups ProcessParameter objects under a display name, hands them out as IParameter values, and
 * looks one up by ID. It is saved with DataContractSerializer as a member of a process.
 */
using AdditiveTypes.Parameter;
using ProcessControl.Implementation.Parameter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ProcessControl.Process.Implementation.Parameter
{
    [DataContract]
    public class ProcessParameterSet : IParameterSet, INotifyPropertyChanged
    {
        [DataMember]
        private string _Name;
        /// <summary>
        /// Holds the list reference passed to the constructor rather than a copy, so later changes
        /// to that list show through Parameters.
        /// </summary>
        [DataMember]
        private IList<ProcessParameter> _Parameters;


        public ProcessParameterSet(string Name, List<ProcessParameter> parameters)
        {
            this.Name = Name;
            _Parameters = parameters;
        }

        /// <summary>
        /// Raises PropertyChanged only when the new name differs from the current one.
        /// </summary>
        public string Name {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        /// <summary>
        /// Builds a new list on every read, so adding to or removing from the result leaves the set
        /// unchanged, while the parameter objects themselves are shared.
        /// </summary>
        public IList<IParameter> Parameters
        {
            get
            {
                return _Parameters.Cast<IParameter>().ToList();
            }
        }
        public IParameter GetParameter(string ParameterID)
        {
            // SingleOrDefault gives null when no parameter has this ID, which throws the
            // ArgumentException below, and throws itself when more than one has it, so IDs must be
            // unique within the set.
            IParameter SelectedParameter = Parameters.SingleOrDefault(item => item.ID == ParameterID);

            if (SelectedParameter != null)
            {
                return SelectedParameter;
            }
            else
            {
                throw new ArgumentException($"Unable to get parameter of ID {ParameterID}");
            }
        }

        /// <summary>
        /// Returns Name, so the set appears as its name wherever it is converted to a string.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string PropertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }
    }
}
