/*
 * Runs the caller's side of the library from the command line. With only a template folder it
 * lists the folder's processes, marking the selected one with "*", and prints the general
 * parameters of the selected process. With a parameter ID and a value as well, it also sets that
 * parameter and prints the change notice the parameter raises. A missing or empty folder first
 * gets the built-in sample template written to it. Main turns the outcome into an exit code: 2 for
 * a wrong argument count, 1 for any exception, 0 otherwise.
 */
using AdditiveTypes.Parameter;
using ProcessControl.Process.Implementation;
using ProcessControl.Process.Implementation.Parameter;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace ProcessControl.Example
{
    /// <summary>
    /// Does a caller's part through IProcessControlFactory, as a user interface would:
    /// loads a template folder, lists its processes and parameters, and can edit one value.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] Args)
        {
            // Either the folder alone or the folder plus an ID and a value; any other count prints
            // usage and exits with 2.
            if (Args.Length != 1 && Args.Length != 3)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- <templateFolder> [<parameterID> <value>]");
                return 2;
            }
            try
            {
                Run(Args);
                return 0;
            }
            catch (Exception Error)
            {
                Console.Error.WriteLine(Error.Message);
                return 1;
            }
        }

        private static void Run(string[] Args)
        {
            string TemplateFolder = Args[0];
            IProcessControlFactory Factory = new ProcessControlFactory();
            // An empty folder would give a model with no processes and a null SelectedProcess, so
            // reading its parameters below would fail; writing the sample first gives it one
            // template.
            if (!Directory.Exists(TemplateFolder) || !Directory.EnumerateFiles(TemplateFolder).Any())
            {
                Directory.CreateDirectory(TemplateFolder);
                string SampleFile = Path.Combine(TemplateFolder, "sample.xml");
                Factory.DebugSerialiseProcess(SampleFile);
                Console.WriteLine($"Wrote the built-in sample template to {SampleFile}");
            }

            IProcessControlModel Model = Factory.GetProcessControlModel(TemplateFolder);
            foreach (SimpleToolpathProcess Process in Model.Processes)
            {
                Console.WriteLine($"{(Process == Model.SelectedProcess ? "*" : " ")} {Process.Name}");
            }

            ProcessParameterSet ParameterSet = Model.SelectedProcess.GeneralProcessParameters;
            Console.WriteLine($"{ParameterSet.Name} of {Model.SelectedProcess.Name}:");
            foreach (IParameter Parameter in ParameterSet.Parameters)
            {
                Console.WriteLine($"  {Parameter.ID}: {Parameter.Name} = {Parameter.Value} {Parameter.Units} ({Parameter.Type})");
            }

            if (Args.Length == 3)
            {
                // An unknown ID throws ArgumentException, which Main prints before exiting with 1.
                IParameter EditedParameter = ParameterSet.GetParameter(Args[1]);
                ((INotifyPropertyChanged)EditedParameter).PropertyChanged += (Sender, Change) =>
                    Console.WriteLine($"{Change.PropertyName} of {EditedParameter.ID} changed to {EditedParameter.Value}");
                // The handler must be attached before this assignment; a value equal to the
                // current one raises no change, so nothing is printed.
                EditedParameter.Value = Args[2];
            }
        }
    }
}
