// Stand-in for the maker's base library IXTEREN.Padrao, which can't be had: namespaces the
// project's files import and use nothing from. A namespace with no type leaves no trace in an
// assembly, so each holds one internal marker.
namespace IXTEREN.Padrao.Compartilhados { internal static class Namespace { } }
namespace IXTEREN.Padrao.DML.RegrasNegocio { internal static class Namespace { } }
namespace IXTEREN.Padrao.Mensageria.Logging { internal static class Namespace { } }
namespace IXTEREN.Padrao.HelpersFramework { internal static class Namespace { } }
namespace IXTEREN.Padrao.DML.TiposHistorico { internal static class Namespace { } }
