using System.Windows.Markup;

// Mono's System.Xaml finds a type of a XAML namespace only through XmlnsDefinition; this one names the
// clr-namespace the workflow's XAML uses, as .NET would resolve it without the attribute.
[assembly: XmlnsDefinition("clr-namespace:Workflows.Activities;assembly=Workflows.Activities", "Workflows.Activities")]
