/*
 * Declares the data-access contract for per-document lookups of basic data, addresses and
 * telephone data, plus a method that records a query together with its JSON payload.
 */
using static IXTEREN.Back.DML.TiposBack;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL.Dispatchers.BigData
{
    internal interface IDispatcherBigData
    {
        BigDataResponseDadosBasicos ConsultaBigDataDadosBasicos(string pCpfCnpj, int pNrSeq);

        BigDataResponseEnderecos ConsultaBigDataEnderecos(string pCpfCnpj, int pNrSeq);

        BigDataResponseRegistrationData ConsultaBigDataTelefone(string pCpfCnpj, int pNrSeq);

        void IncluirConsultaBigData(string pUsuario, MetodosCrediLink pMetodo, string pChave, string pJSON);
    }
}
