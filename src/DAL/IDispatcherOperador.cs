/*
 * Declares the data-access contract for operators. It covers insert, update and status change, and
 * lookups by code, CPF and manager or user. It also offers a filtered paged listing with a
 * matching count, and a CSV export DataSet. It mirrors the store contract, but its listing has a
 * CPF filter and no operator filter.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherOperador
    {
        void AlterarOperador(Operador pOpe);

        void AlterarStatus(int pCodigoOperador, TipoSituacao pStatus);

        string ConsultarDescricaoOperador(int pCodigoOperador);

        Operador ConsultarOperador_Codigo(int pCodigoOperador);

        Operadores ConsultarOperador_CPF(string pCPF);

        /// <summary>
        /// Shares every filter with ConsultarOperador_QtdListaPaginada, with only pStartRow and
        /// pMaxRows added.
        /// </summary>
        Operadores ConsultarOperador_ListaPaginada(string pLoginUsuario, int pCodigo, string pCpf,
            string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente,
            string pStatus, int pStartRow, int pMaxRows);

        int ConsultarOperador_QtdListaPaginada(string pLoginUsuario, int pCodigo, string pCpf,
            string pFiltroNome, string pFiltroCidade, string pCodigoMatriz, string pCodigoPromotora, string pCodigoGerente,
            string pStatus);

        /// <summary>
        /// Scopes the lookup by manager code, login and situation, in the same way
        /// ConsultarLoja_Usuario scopes stores by operator code.
        /// </summary>
        Operadores ConsultarOperador_Usuario(int pCodigoGerente, string pLoginUsuario, TipoSituacao pSituacao);

        DataSet GetDataSetToCSV(string pLoginUsuario);

        int IncluirOperador(Operador pOpe);
    }
}
