/*
 * Declares reading portabilities by consignment layout and CPF or by contract number.
 * SubstituirPortabilidades takes a whole Portabilidades collection in a single call.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherPortabilidade
    {
        Portabilidades ConsultarPortabilidades(LayoutConsignacao pLayoutConsignacao, string pCPF);

        Portabilidades ConsultarPortabilidadesPorContrato(string pNumeroContrato);

        void SubstituirPortabilidades(Portabilidades pPortabilidades);
    }
}
