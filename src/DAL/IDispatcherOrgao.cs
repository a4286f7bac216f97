/*
 * Declares data access for an employer's Orgao records. It covers insert, update, status change,
 * and a description or single record by code. It also lists an employer's records either by
 * external code or by situation, and the external-code lookup returns a collection rather than one
 * record.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherOrgao
    {
        void AlterarOrgao(EmpregadorOrgao pOrgao);

        void AlterarStatus(int pCodigoOrgao, TipoSituacao pStatus);

        string ConsultarDescricaoOrgao(int pCodigoOrgao);

        EmpregadorOrgao ConsultarOrgao(int pCodigoOrgao);

        EmpregadorOrgaos ConsultarOrgaoCodExterno(int pCodigoEmpregador, string pCodigoExterno);
        
        EmpregadorOrgaos ConsultarOrgao_ListaEmpregador(
            int pCodigoEmpregador, TipoSituacao pTipoSituacao);

        int IncluirOrgao(EmpregadorOrgao pOrgao);
    }
}
