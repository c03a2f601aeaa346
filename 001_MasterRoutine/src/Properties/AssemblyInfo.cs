using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("MasterRoutine")]
[assembly: AssemblyProduct("MasterRoutine")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("App.Tests")]
[assembly: InternalsVisibleTo("Devices.Tests")]
