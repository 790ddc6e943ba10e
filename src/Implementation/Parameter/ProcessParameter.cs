/*
 * A named parameter with units whose value is kept as a string next to the CLR type it represents.
 * It is saved and restored with DataContractSerializer, and it raises PropertyChanged when Value
 * changes.
 */
using AdditiveTypes.Parameter;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ProcessControl.Implementation.Parameter
{
    [DataContract]
    public class ProcessParameter : IParameter, INotifyPropertyChanged
    {
        /// <summary>
        /// Value is saved through this backing field, so deserialization fills it directly and
        /// raises no PropertyChanged.
        /// </summary>
        [DataMember]
        private string _Value; 

        public ProcessParameter(string ID, string Description, string Name, Type Type, string Units, string Value)
        {
            this.ID = ID;
            this.Description = Description;
            this.Name = Name;
            this.Type = Type;
            this.Units = Units;
            // This goes through the setter, but no handler can be attached yet during
            // construction, so setting the value here notifies no one.
            this.Value = Value;
        }

        [DataMember]
        public string Description { get; private set; }

        [DataMember]
        public string ID { get; private set; }

        [DataMember]
        public string Name { get; private set; }

        /// <summary>
        /// Type carries no DataMember attribute and is saved through _TypeString instead.
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// Stores Type as its full name and reads it back with Type.GetType; for example,
        /// typeof(double) is written as "System.Double".
        /// </summary>
        [DataMember]
        private string _TypeString
        {
            get
            {
                if (Type == null)
                {
                    return null;
                }
                else
                {
                    return Type.FullName;
                }
            }
            set
            {
                if (value == null)
                {
                    Type = null;
                }
                else
                {
                    Type = Type.GetType(value);
                }
            }
        }

        [DataMember]
        public string Units { get; private set; }

        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                // Assigning the same string again leaves the field as it is and raises no event.
                if (_Value != value)
                {
                    _Value = value;
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string PropertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(PropertyName));
        }

    }
}
