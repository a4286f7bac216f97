// Stand-in for the maker's access library IXTEREN.Acesso, which can't be had: namespaces the
// project's files import and use nothing from. A namespace with no type leaves no trace in an
// assembly, so each holds one internal marker.
namespace IXTEREN.Acesso { internal static class Namespace { } }
namespace IXTEREN.Acesso.BLL { internal static class Namespace { } }
