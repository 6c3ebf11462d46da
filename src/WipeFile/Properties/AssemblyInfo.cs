using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("WipeFile")]
[assembly: AssemblyDescription("Wipes files and folders beyond recovery")]
[assembly: AssemblyCompany("Cyreria")]
[assembly: AssemblyProduct("WipeFile")]
[assembly: AssemblyCopyright("Copyright © Cyreria")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: AssemblyFileVersion("2.0.0.0")]
[assembly: InternalsVisibleTo("WipeFile.Tests")]
