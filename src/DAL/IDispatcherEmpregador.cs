/*
 * Declares the data access for employers and their links to promoters and unions. It covers
 * inserting, changing, changing the status of and paging through employers, reading a balance
 * limit, and managing the link tables from either side. Employer lookups come by code, by external
 * code or as a list filtered by situation and login.
 */
using System;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherEmpregador
    {
        /// <summary>
        /// Insert and change both take the acting user's code alongside the Empregador.
        /// </summary>
        Int32 IncluirEmpregador(Empregador pEmpr, int pUsuario);
        void AlterarEmpregador(Empregador pEmpr, int pUsuario);
        /// <summary>
        /// Returns a double limit figure for one employer code.
        /// </summary>
        double ConsultarLimiteSaldo(Int32 pCodigoEmpregador);
        Empregador ConsultarEmpregador(Int32 pCodigoEmpregador);
        /// <summary>
        /// Lookup by external code returns a collection rather than a single Empregador.
        /// </summary>
        Empregadores ConsultarEmpregadorCodExterno(string pCodigoExterno);
        /// <summary>
        /// The page and count queries share the name, code and status filters, and pStartRow and
        /// pMaxRows choose the page.
        /// </summary>
        Empregadores ConsultarEmpregador_ListaPaginada(string pFiltroNome, string pFiltroCodigo, TipoSituacao pStatus, Int32 pStartRow, Int32 pMaxRows);
        Int32 ConsultarEmpregador_QtdListaPaginada(string pFiltroNome, string pFiltroCodigo, TipoSituacao pStatus);

        Empregadores ConsultarListaEmpregador(TipoSituacao pSituacao, string pLoginUsuario);
        void AlterarStatus(Int32 pCodigoEmpregador, TipoSituacao pStatus);
        String ConsultarDescricaoEmpregador(Int32 pCodigoEmpregador);

        void IncluirEmpregadorCartao(EmpregadorCartao pEmpr);

        /// <summary>
        /// A promoter-employer link carries two flags, pConsultaMargem and pReservaMargem.
        /// </summary>
        void IncluirPromotoraEmpregador(Int32 pCodigoPromotora, Int32 pCodigoEmpregador, Boolean pConsultaMargem, Boolean pReservaMargem);
        EmpregadorPromotoras ConsultarPromotoraEmpregador(Int32 pCodigoEmpregador, Int32 pCodigoPromotora);
        /// <summary>
        /// This overload resolves links from a login, with TipoConsultaEmpregador choosing what
        /// pCodigo refers to.
        /// </summary>
        EmpregadorPromotoras ConsultarPromotoraEmpregador(string pLoginUsuario, TipoConsultaEmpregador pTipoConsulta, int pCodigo);
        EmpregadorPromotoras ConsultarPromotoraEmpregador_Lista(TipoConsultaEmpregador pTipoConsulta, int pCodigo, TipoSituacao pStatus);
        /// <summary>
        /// Links can be removed from the employer side or the promoter side, and both calls take
        /// pIdTrans.
        /// </summary>
        void ExcluirPromotorasDoEmpregador(Int32 pCodigoEmpregador, int pIdTrans);
        void ExcluirEmpregadoresDaPromotora(Int32 pCodigoPromotora, int pIdTrans);


        /// <summary>
        /// Union links mirror promoter links but have no flags and no pIdTrans.
        /// </summary>
        void IncluirSindicatoEmpregador(Int32 pCodigoSindicato, Int32 pCodigoEmpregador);
        EmpregadorSindicatos ConsultarSindicatoEmpregador_Lista(TipoConsultaEmpregador pTipoConsulta, int pCodigo, TipoSituacao pStatus);
        void ExcluirSindicatosDoEmpregador(int pCodigoEmpregador);
        void ExcluirEmpregadoresDoSindicato(Int32 pCodigoSindicato);
        /// <summary>
        /// Método que retorna todos os empregadore registrados para ser utilizados na View do Controller AdmConsultasController.
        /// </summary>
        /// <param name="pLoginUsuario"></param>
        /// <returns></returns>
        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
