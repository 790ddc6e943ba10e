using System.Collections.Generic;

namespace AdditiveTypes.Parameter
{
    /// <summary>
    /// A named group of parameters, each found by its ID.
    /// </summary>
    public interface IParameterSet
    {
        string Name { get; set; }
        IList<IParameter> Parameters { get; }
        IParameter GetParameter(string ParameterID);
    }
}
