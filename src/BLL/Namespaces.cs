// Namespaces that the files import and from which nothing is used.
namespace IXTEREN.Cartao.BLL.Interfaces { }
namespace IXTEREN.Cartao.BLL.Aarin { }
