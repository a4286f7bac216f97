/*
 * Declares the data-access contract for promoters. It covers insert, update and status change, and
 * lookups by code, external code, CNPJ, store and matriz or user. It also offers a paged listing
 * with a matching count, and a full list as CmssPromotoras from the Util module. Finally, it links
 * and unlinks TabFin tables and exports a CSV DataSet.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Util.DML;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherPromotora
    {
        void AlterarPromotora(Promotora pPromo);

        void AlterarStatus(int pCodigoPromotora, TipoSituacao pStatus);

        string ConsultarDescricaoPromotora(int pCodigoPromotora);

        CmssPromotoras ConsultarListaPromotoras();

        Promotoras ConsultarPromotora_CNPJ(string pCNPJ);

        Promotora ConsultarPromotora_CodExt(string pCodigoExterno);

        Promotora ConsultarPromotora_Codigo(int pCodigoPromotora);

        /// <summary>
        /// Shares every filter with ConsultarPromotora_QtdListaPaginada, including pFiltroCNPJ and
        /// pNomeFantasia, with pStartRow and pMaxRows as the only extra arguments.
        /// </summary>
        Promotoras ConsultarPromotora_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, string pFiltroCidade,
            string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, string pStatus, int pStartRow, int pMaxRows);

        Promotora ConsultarPromotora_Loja(int pCodigoLoja);

        int ConsultarPromotora_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome, 
            string pFiltroCidade, string pCodigoMatriz, string pFiltroCNPJ, string pNomeFantasia, 
            string pStatus);

        // Consultar Promotoras do Usuário
        Promotoras ConsultarPromotora_Usuario(int pCodigoMatriz, string pLoginUsuario, TipoSituacao pSituacao);

        /// <summary>
        /// Unlinking takes a pIdTrans that IncluirTabFin does not. It names the table
        /// pCodigoTabFin, where IncluirTabFin uses pIDTabela.
        /// </summary>
        void ExcluirTabFin(int pCodigoPromotora, int pCodigoTabFin, int pIdTrans);

        DataSet GetDataSetToCSV(string pLoginUsuario);

        int IncluirPromotora(Promotora pPromo);

        void IncluirTabFin(int pCodigoPromotora, int pIDTabela);
    }
}
