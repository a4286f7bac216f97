// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: namespaces the
// project's files import and use nothing from. A namespace with no type leaves no trace in an
// assembly, so each holds one internal marker.
namespace IXTEREN.Util.DAL { internal static class Namespace { } }
namespace IXTEREN.Util.DAL.Base { internal static class Namespace { } }
