/*
 * Declares the data access for campaigns and their types. It covers creating, changing and reading
 * campaigns by id, by user or as the current ones for a notice type. It also records when a user
 * views or confirms a campaign and reports those confirmations.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherCampanhas
    {
        DataSet ConsultarConfirmacaoDeLeitura(int pCodigoTipoCampanha, string pNomeCampanha, string pLoginUsuario, int pQtdRegistros);

        int IncluirCampanha(Campanha pCampanha);

        void IncluirConfirmacaoCampanha(int pIDCampanha, string pLoginUsuario);

        void IncluirVisualizacaoCampanha(int pIDCampanha, string pLoginUsuario);

        Campanhas ConsultarCampanhaVigente(string pLoginUsuario, int pTipoComunicado);

        Campanha ConsultarCampanhaCodigo(int pIDCampanha);

        Campanhas ConsultarCampanhasUsuario(string pLoginUsuario);

        CampanhasTipo ConsultarTiposCampanha();

        void ExcluirTiposCampanha(int pCodigoTipoCampanha);

        void IncluirTiposCampanha(string pDescricao);

        /// <summary>
        /// The count and page queries take the same promoter and filter type, and pStartRow and
        /// pMaxRows choose the page.
        /// </summary>
        Int32 ConsultarCampanha_QtdListaPaginada(int pCodigoPromotora, int pTipoFiltro);

        Campanhas ConsultarCampanha_ListaPaginada(int pCodigoPromotora, int pTipoFiltro, Int32 pStartRow,
            Int32 pMaxRows);

        void AlterarCampanha(Campanha pCampanha);

    }
}
