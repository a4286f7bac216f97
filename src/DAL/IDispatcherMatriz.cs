/*
 * Declares the data-access contract for Matriz records. It covers insert, update and status
 * change, and lookups by code, CNPJ, operator, promoter and user. It also offers a paged listing
 * with a matching count, and a CSV export DataSet. The access module's types are imported so that
 * one lookup can filter by user type.
 */
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherMatriz
    {
        void AlterarMatriz(Matriz pMatr);

        void AlterarStatus(int pCodigoMatriz, TipoSituacao pStatus);

        string ConsultarDescricaoMatriz(int pCodigoMatriz);

        Matrizes ConsultarMatriz_CNPJ(string pCNPJ);

        Matriz ConsultarMatriz_Codigo(int pCodigoMatriz);

        /// <summary>
        /// Shares pLoginUsuario, pCodigo, pFiltroNome and pFiltroCidade with
        /// ConsultarMatriz_QtdListaPaginada, while pStartRow and pMaxRows select the page.
        /// </summary>
        Matrizes ConsultarMatriz_ListaPaginada(string pLoginUsuario, int pCodigo, string pFiltroNome,
            string pFiltroCidade, int pStartRow, int pMaxRows);

        Matriz ConsultarMatriz_Operador(int pCodigoOperador);

        Matriz ConsultarMatriz_Promotora(int pCodigoPromotora);

        int ConsultarMatriz_QtdListaPaginada(string pLoginUsuario,
            int pCodigo, string pFiltroNome, string pFiltroCidade);

        Matrizes ConsultarMatriz_Usuario(string pLoginUsuario, TipoSituacao pSituacao);

        DataSet GetDataSetToCSV(string pLoginUsuario);

        int IncluirMatriz(Matriz pMatr);

        /// <summary>
        /// Takes the user code as a string together with a TiposAcesso.TipoUsuario, whereas
        /// ConsultarMatriz_Usuario takes a login and a TipoSituacao.
        /// </summary>
        Matrizes ConsultarMatriz_PorUsuario(string pCodUsuario, TiposAcesso.TipoUsuario pTipoUsuario);
    }
}
