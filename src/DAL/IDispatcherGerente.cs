/*
 * Declares the data access for managers. It covers inserting, changing and changing the status of
 * a manager; lookups by code, CPF or login within a promoter; and a filtered, paged listing with a
 * matching count. Lookups by CPF or login return collections, while a lookup by code returns one
 * Gerente.
 */
using System;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherGerente
    {
        Int32 IncluirGerente(Gerente pGer);
        void AlterarGerente(Gerente pGer);
        /// <summary>
        /// Filters by promoter, login and TipoSituacao, and returns a collection.
        /// </summary>
        Gerentes ConsultarGerente_Usuario(Int32 pCodigoPromotora, string pLoginUsuario, TipoSituacao pSituacao);
        Gerente ConsultarGerente_Codigo(Int32 pCodigoGerente);
        Gerentes ConsultarGerente_CPF(String pCPF);
        /// <summary>
        /// The page and count queries share the login, code, name, city, headquarters, promoter and
        /// status filters, and pStartRow and pMaxRows choose the page.
        /// </summary>
        Gerentes ConsultarGerente_ListaPaginada(string pLoginUsuario, 
                                                    Int32 pCodigo, 
                                                    String pFiltroNome, 
                                                    String pFiltroCidade,
                                                    Int32 pCodigoMatriz,
                                                    Int32 pCodigoPromotora,
                                                    string pStatus,
                                                    Int32 pStartRow,
                                                    Int32 pMaxRows);
        /// <summary>
        /// Status is passed here as a string, while AlterarStatus takes a TipoSituacao.
        /// </summary>
        Int32 ConsultarGerente_QtdListaPaginada(string pLoginUsuario,
                                                    Int32 pCodigo, 
                                                    String pFiltroNome, 
                                                    String pFiltroCidade,
                                                    Int32 pCodigoMatriz,
                                                    Int32 pCodigoPromotora,
                                                    string pStatus);

        void AlterarStatus(Int32 pCodigoGerente, TipoSituacao pStatus);
        String ConsultarDescricaoGerente(Int32 pCodigoGerente);
        /// <summary>
        /// Método que retorna todos os gerentes registrados para ser utilizados na View do Controller AdmConsultasController.
        /// </summary>
        /// <param name="pLoginUsuario"></param>
        /// <returns></returns>
        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
