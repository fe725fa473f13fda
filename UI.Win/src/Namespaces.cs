// Namespaces that files of this program name in a using directive but take no types from.
// They are declared empty here so those directives resolve; nothing is declared in them.
namespace UI.Win.Forms.Main { }
namespace UI.Win.Classes.Helper { }
namespace UI.Win.Common { }
namespace UI.Win.Controllers { }
namespace UI.Win.Folders.Masters { }
namespace UI.Win.Documents { }
namespace UI.Win.Reports { }
namespace Tools { }
namespace System.Service.Employee { }
namespace System.Service.Organization { }
namespace System.Comingsoft { }
namespace System.Core { }
namespace System.Entity.Subject { }
namespace Client.Helper { }
namespace Client.Helpers { }
namespace Client.Extensions { }
namespace Client.Components { }
namespace Client.Report { }
