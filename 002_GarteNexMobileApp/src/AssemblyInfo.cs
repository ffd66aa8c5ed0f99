using System;
using System.Reflection;

[assembly: System.Runtime.Versioning.TargetFrameworkAttribute(".NETCoreApp,Version=v7.0", FrameworkDisplayName = ".NET 7.0")]
[assembly: System.Reflection.AssemblyVersionAttribute("1.0.0.0")]
