// Namespaces of the product that the files import and from which nothing is used.
namespace IXTEREN.Cartao.BLL.Interfaces { }
namespace IXTEREN.Cartao.BLL.Aarin { }
namespace IXTEREN.Cartao.Interfaces.Providers { }
namespace IXTEREN.Cartao.Integracoes.CNABSantander.Remessa { }
namespace IXTEREN.Cartao.Integracoes.Contas.RemessaAarin.ModelosJson.SharedClass { }
namespace IXTEREN.Cartao.Integracoes.DataExternalClient.BasicCredentials { }
namespace IXTEREN.Cartao.Integracoes.DataExternalClient.JsonIo.DML { }
namespace IXTEREN.Cartao.Integracoes.DataExternalClient.JsonIo.Helpers { }
