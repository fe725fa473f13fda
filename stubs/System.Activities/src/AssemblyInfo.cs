// Stand-in for the .NET Framework workflow runtime (System.Activities): the XAML namespace of its activities,
// as the real assembly declares it.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/netfx/2009/xaml/activities", "System.Activities")]
