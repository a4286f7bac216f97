/*
 * Declares the data access for named sets of required client fields. Each set is keyed by pID with
 * a sequence number and holds per-field mandatory and display flags. Changes to a set are recorded
 * as history entries.
 */
using IXTEREN.Cartao.DML;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherCamposObrigatorios
    {
        /// <summary>
        /// The three PreencherDataSet members map one DataRow to a model object instead of running
        /// a query.
        /// </summary>
        CampoCadCliente PreencherDataSetCamposDisponiveis(DataRow dr);
        CampoCadCliente PreencherDataSetCamposDetalhesDisponiveis(DataRow dr);
        CampoObrigatorio PreencherDataSetCampoObrigatorio(DataRow dr);
        int IncluirCamposObrigatorios(string pNome, string pLoginUsuario);
        void IncluirCamposObrigatoriosDetalhes(int pID, int pNumeroSequencial, string pNomeCampo, bool pObrigatorio, bool pExibir);
        int IncluirHistoricoCamposObrigatorios(int pID, int pNrSeq, System.DateTime pDataAlt, string pLoginUsuario);
        /// <summary>
        /// A history detail is tied to the set's pID and pNrSeq together with a separate
        /// pNrSeqHist.
        /// </summary>
        void IncluirHistoricoCamposObrigatoriosDetalhes(int pID, int pNrSeq, int pNrSeqHist);
        CamposDisponiveis ConsultarListaCamposDisponiveis();
        CamposObrigatorios ConsultarListaCamposObrigatorios();
        CampoObrigatorio ConsultarCampoObrigatorio(int pID, int pNumeroSequencial);
        CamposDisponiveis ConsultarCamposDisponiveis(int pID, int pNumeroSequencial);
        void ExcluirCamposObrigatoriosDetalhes(int pID, int pNumeroSequencial);
    }
}
