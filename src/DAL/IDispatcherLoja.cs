/*
 * Declares the data-access contract for stores (Loja). It covers insert, update and status change,
 * and lookups by code, CNPJ, user, operator or promoter. It also offers a filtered paged listing
 * with a matching count, and a CSV export DataSet. The interface is internal, so only its own
 * assembly can implement or call it.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherLoja
    {
        void AlterarLoja(Loja pLoja);

        void AlterarStatus(int pCodigoLoja, TipoSituacao pStatus);

        string ConsultarDescricaoLoja(int pCodigoLoja);

        Lojas ConsultarLojaProdutos_Operador(int pCodigoOperador, string pLoginUsuario);

        Lojas ConsultarLojaProdutos_Usuario(string pLoginUsuario, int pCodigoPromotora);

        Lojas ConsultarLojasPromotora(int pCodigoPromotora);

        Lojas ConsultarLoja_CNPJ(string pCNPJ);

        Loja ConsultarLoja_Codigo(int pCodigoLoja);

        /// <summary>
        /// Takes the same filters as ConsultarLoja_QtdListaPaginada, plus pStartRow and pMaxRows,
        /// so a caller can pair the count with one page using identical filter values. Several
        /// codes, and the status, are passed as strings rather than ints.
        /// </summary>
        Lojas ConsultarLoja_ListaPaginada(string pLoginUsuario, int pCodigo, string pCpfCnpj,
            string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente,
            string pCodigoOperador, string pStatus, int pStartRow, int pMaxRows);

        int ConsultarLoja_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pCpfCnpj,
            string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente,
            string pCodigoOperador, string pStatus);

        Lojas ConsultarLoja_Usuario(int pCodigoOperador, string pLoginUsuario, TipoSituacao pSituacao);

        DataSet GetDataSetToCSV(string pLoginUsuario);

        /// <summary>
        /// Returns an int to the caller, unlike AlterarLoja, which returns nothing.
        /// </summary>
        int IncluirLoja(Loja pLoja);
    }
}
