// Part of the CAD host stand-in: parts 005 and 018 are pieces of the host's own civil wrapper
// library, built here as their own assemblies; they reach its internal members as they would inside
// one assembly.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("005_AutodeskCivil")]
[assembly: InternalsVisibleTo("018_Autodesk")]
