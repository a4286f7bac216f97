// Stand-in for the maker's back-office library IXTEREN.Back, which can't be had: namespaces the
// project's files import and use nothing from. A namespace with no type leaves no trace in an
// assembly, so each holds one internal marker.
namespace IXTEREN.Back.BLL { internal static class Namespace { } }
