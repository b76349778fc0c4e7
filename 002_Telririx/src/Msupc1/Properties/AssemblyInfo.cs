using System.Reflection;

// About ウィンドウが表示する製品名・バージョン・著作権 (AboutWindow.xaml.cs)
[assembly: AssemblyProduct("Telririx MSU PC")]
[assembly: AssemblyCopyright("Copyright © Telririx")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyInformationalVersion("1.0.0")]
