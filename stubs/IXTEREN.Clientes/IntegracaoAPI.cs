// Stand-in for the maker's installation library IXTEREN.Clientes, which can't be had: the
// partner APIs a workflow step can be tied to.
namespace IXTEREN.Clientes
{
    public enum IntegracaoAPI
    {
        UY3,
        Aarin,
        BluePay,
        HBI,
        J17,
        NuVidio,
        PBONE,
        Peak,
        RBM,
        Unico,
        WebApiAverbacaoIXTEREN,
        WebApiBancarizador
    }
}

namespace IXTEREN.Clientes.Atributos
{
    /// <summary>
    /// Ties an enum member to the partner APIs listed.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class IntegracaoAPIVinculadoAttribute : System.Attribute
    {
        public IntegracaoAPIVinculadoAttribute(IntegracaoAPI[] pIntegracoes)
        {
            Integracoes = pIntegracoes;
        }

        public IntegracaoAPI[] Integracoes { get; }
    }
}

namespace IXTEREN.Clientes.BLL { internal static class Namespace { } }
namespace IXTEREN.Clientes.DML { internal static class Namespace { } }
