// Stand-in for System.ServiceModel.Activities, which Mono lacks: an assembly of that name for the workflow's
// XAML helper to load; the workflow uses none of its types, so it has none.
