using IXTEREN.Cartao.DML;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data access for workflows and their numbered activities.
    /// </summary>
    internal interface IDispatcherEsteira
    {       
        void AlterarEsteira(Esteira pEsteira);
        /// <summary>
        /// An activity is identified by workflow code and activity number.
        /// </summary>
        AtividadeEsteira ConsultarAtividadeEsteira(int pCodigoEsteira, int pNumeroAtividade);
        Esteira ConsultarEsteira(int pCodigoEsteira);
        Esteiras ConsultarEsteira_ListaPaginada(Int32 pCodigoEsteira, String pNomeEsteira, Int32 pStartRow, Int32 pMaxRows);
        Int32 ConsultarEsteira_QtdListaPaginada(Int32 pCodigoEsteira, String pNomeEsteira);
        AtividadesEsteira ConsultarAtividadesEsteira(int pCodigoEsteira);

        /// <summary>
        /// Excluir as atividades da esteira
        /// </summary>
        /// <param name="pCodigoEsteira">A esteira (TKT_ESTEIRA) que se deseja executar esse método</param>
        /// <param name="pLoginUsuario">Login do usuário que está acessando</param>
        void ExcluirAtividadesEsteira(int pCodigoEsteira, string pLoginUsuario);

        /// <summary>
        /// Incluir uma atividade da esteira
        /// </summary>
        /// <param name="pCodigoEsteira">A esteira (TKT_ESTEIRA) que se deseja executar esse método</param>
        /// <param name="pAtividadeEsteira">Atividade da esteira</param>
        void IncluirAtividadeEsteira(int pCodigoEsteira, AtividadeEsteira pAtividadeEsteira);
        /// <summary>
        /// Returns the activity the proposal is currently in.
        /// </summary>
        AtividadeEsteira ConsultarAtividadeEsteiraProposta(int pNumeroProposta);
        /// <summary>
        /// Returns the stored diagram of the workflow as a string.
        /// </summary>
        string ConsultarDiagramaEsteira(int pCodigoEsteira);
        /// <summary>
        /// Returns the code of the new workflow.
        /// </summary>
        int IncluirEsteira(Esteira pEsteira);
        Esteiras ConsultarListaEsteiras();
        /// <summary>
        /// Returns the workflow activities that apply to a given promoter and employer.
        /// </summary>
        DataSet ObterAtividadesEsteiraPorOrigem(int pCodigoPromotora, int pCodigoEmpregador);
        /// <summary>
        /// Tells whether any proposal sits in the activity, which callers can check before removing
        /// or changing it.
        /// </summary>
        bool AtividadeEsteiraPossuiProposta(int pCodigoEsteira, int pNumeroAtividade);
        /// <summary>
        /// Export data for a CSV file, filtered by user login.
        /// </summary>
        DataSet GetDataSetToCSV(string pLoginUsuario);
    }
}
