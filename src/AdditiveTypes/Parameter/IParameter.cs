using System;

namespace AdditiveTypes.Parameter
{
    /// <summary>
    /// A named process parameter whose value is kept as text; only Value can be edited.
    /// </summary>
    public interface IParameter
    {
        string ID { get; }
        string Description { get; }
        string Name { get; }
        Type Type { get; }
        string Units { get; }
        string Value { get; set; }
    }
}
