/*
 * Declares operations to include, rename, change the status of and list refusal reasons. Listing
 * filters by both TipoMotivo and TipoSituacao, and inclusion takes the type and description but no
 * code.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherMotivosRecusa
    {
        void AlterarMotivo(int pCodigoMotivo, string pDescricao);

        void AlterarStatus(int pCodigoMotivo, TipoSituacao pStatus);

        void IncluirMotivo(TipoMotivo pTipoMotivo, string pDescricao);

        MotivosRecusa ObterMotivosRecusa(TipoMotivo pTipoMotivo, TipoSituacao pTipoSituacao);
    }
}
