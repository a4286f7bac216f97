// Stand-in for the maker's calculation library IXTEREN.Calculos, which can't be had: namespaces
// the project's files import and use nothing from. A namespace with no type leaves no trace in an
// assembly, so each holds one internal marker.
namespace IXTEREN.Calculos { internal static class Namespace { } }
