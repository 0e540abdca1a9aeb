using System.Reflection;
using Tobii.Internal.BuildInfo;

[assembly: AssemblyTitle("Tobii EyeX Settings Panel")]
[assembly: AssemblyCompany(CompanyInfo.Company)]
[assembly: AssemblyProduct("Tobii EyeX Interaction")]
[assembly: AssemblyVersion(VersionInfo.BuildName)]
[assembly: AssemblyFileVersion(VersionInfo.BuildName)]
