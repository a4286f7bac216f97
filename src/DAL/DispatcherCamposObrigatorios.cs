using IXTEREN.Cartao.DML;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherCamposObrigatorios : DispatcherBaseJD, IDispatcherCamposObrigatorios
    {
        #region Constantes - Nome procedures
        private const string PROC_CAMPOS_DISPONIVEIS_LISTA = "IXTEREN_SP_CAMPOS_DISPONIVEIS_LISTA";
        private const string PROC_CAMPOS_OBRIGATORIOS_LISTA = "IXTEREN_SP_CAMPOS_OBRIGATORIOS_LISTA";
        private const string PROC_CAMPOS_OBRIGATORIOS_CONSULTAR = "IXTEREN_SP_CAMPOS_OBRIGATORIOS_CONSULTAR";
        private const string PROC_CAMPOS_OBRIGATORIOS_INCLUIR = "IXTEREN_SP_CAMPOS_OBRIGATORIOS_INCLUIR";
        private const string PROC_CAMPOS_OBRIGATORIOS_DETALHES_CONSULTAR = "IXTEREN_SP_CAMPOS_OBRIGATORIOS_DETALHES_CONSULTAR_V2";
        private const string PROC_CAMPOS_OBRIGATORIOS_DETALHES_INCLUIR = "IXTEREN_SP_CAMPOS_OBRIGATORIOS_DETALHES_INCLUIR_V2";
        private const string PROC_CAMPOS_OBRIGATORIOS_DETALHES_EXCLUIR = "IXTEREN_SP_CAMPOS_OBRIGATORIOS_DETALHES_EXCLUIR";
        private const string PROC_CAMPOS_OBRIGATORIOS_HIST_INCLUIR = "IXTEREN_SP_CAMPOS_OBRIGATORIOS_HIST_INCLUIR";
        private const string PROC_CAMPOS_OBRIGATORIOS_DETALHES_HIST_INCLUIR = "IXTEREN_SP_CAMPOS_OBRIGATORIOS_DETALHES_HIST_INCLUIR";
        #endregion

        public CamposDisponiveis ConsultarListaCamposDisponiveis()
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPOS_DISPONIVEIS_LISTA, ref param);

            // Always returns a collection, empty when there are no rows.
            CamposDisponiveis camposDisponiveis = new CamposDisponiveis();

            // Verifica se houve algum retorno na procedure
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Percorre as linhas do retorno e preenche os campos disponíveis
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    camposDisponiveis.Add(PreencherDataSetCamposDisponiveis(dr));
                }
                
            }

            return camposDisponiveis;
        }

        public CamposObrigatorios ConsultarListaCamposObrigatorios()
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPOS_OBRIGATORIOS_LISTA, ref param);

            CamposObrigatorios camposObrigatorios = new CamposObrigatorios();

            // Verifica se houve algum retorno na procedure
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Percorre as linhas do retorno e preenche os campos obrigatórios
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    camposObrigatorios.Add(PreencherDataSetCampoObrigatorio(dr));
                }

            }

            return camposObrigatorios;
        }

        public int IncluirCamposObrigatorios(string pNome, string pLoginUsuario)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[]  { pNome, pLoginUsuario, DateTime.Now, 0 };

            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPOS_OBRIGATORIOS_INCLUIR, ref param);

            // The generated ID comes back in the last slot of the ref array.
            return Convert.ToInt32(param[param.Length-1]);
        }

        /// <summary>
        /// Deletes the detail rows of one ID and sequence, presumably ahead of re-inserting them
        /// through the include method.
        /// </summary>
        public void ExcluirCamposObrigatoriosDetalhes(int pID, int pNumeroSequencial)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { pID, pNumeroSequencial };
            
            // Chamar procedure exclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPOS_OBRIGATORIOS_DETALHES_EXCLUIR, ref param);
        }

        /// <summary>
        /// Flags are sent as "S"/"N" to match how the detail read maps CDOBRIGATORIO and CDEXIBIR.
        /// </summary>
        public void IncluirCamposObrigatoriosDetalhes(int pID, int pNumeroSequencial, string pNomeCampo, 
                                                               bool pObrigatorio, bool pExibir)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { pID, pNumeroSequencial, pNomeCampo, pObrigatorio ? "S" : "N", pExibir ? "S" : "N" };

            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPOS_OBRIGATORIOS_DETALHES_INCLUIR, ref param);
        }

        public CampoObrigatorio ConsultarCampoObrigatorio(int pID, int pNumeroSequencial)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { pID, pNumeroSequencial };

            // Chamar procedure consulta
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPOS_OBRIGATORIOS_CONSULTAR, ref param);

            CampoObrigatorio campoObrigatorio = null;

            // Verifica se houve algum retorno na procedure
            if (ds.Tables[0].Rows.Count > 0)
            {
                campoObrigatorio = new CampoObrigatorio();

                // The header comes from the first row; the field details are loaded by a second
                // procedure call.
                campoObrigatorio = PreencherDataSetCampoObrigatorio(ds.Tables[0].Rows[0]);
                campoObrigatorio.CamposDisponiveis = ConsultarCamposDisponiveis(pID, pNumeroSequencial);
            }

            return campoObrigatorio;
        }

        public CamposDisponiveis ConsultarCamposDisponiveis(int pID, int pNumeroSequencial)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { pID, pNumeroSequencial };

            // Chamar procedure consulta
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPOS_OBRIGATORIOS_DETALHES_CONSULTAR, ref param);

            CamposDisponiveis camposDisponiveis = new CamposDisponiveis();

            // Verifica se houve algum retorno na procedure
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Percorre as linhas do retorno e preenche os campos disponíveis
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    camposDisponiveis.Add(PreencherDataSetCamposDetalhesDisponiveis(dr));
                }
                
            }

            return camposDisponiveis;
        }

        /// <summary>
        /// Public mapper shared by the list and single reads, so both procedures must expose COID,
        /// CONRSEQ and CONOME.
        /// </summary>
        public CampoObrigatorio PreencherDataSetCampoObrigatorio(DataRow dr)
        {
            return new CampoObrigatorio
            {
                ID = Convert.ToInt32(dr["COID"]),
                NumeroSequencial = Convert.ToInt32(dr["CONRSEQ"]),
                Nome = Convert.ToString(dr["CONOME"])
            };
        }

        public CampoCadCliente PreencherDataSetCamposDisponiveis(DataRow dr)
        {
            return new CampoCadCliente
            {
                NomeCampo = Convert.ToString(dr["CDNOMECAMPO"]),
                DescricaoCampo = Convert.ToString(dr["CDDSCCAMPO"])
            };
        }

        /// <summary>
        /// Detail rows carry the obligatory and display flags on top of the plain available-field
        /// columns.
        /// </summary>
        public CampoCadCliente PreencherDataSetCamposDetalhesDisponiveis(DataRow dr)
        {
            return new CampoCadCliente
            {
                NomeCampo = Convert.ToString(dr["CDNOMECAMPO"]),
                DescricaoCampo = Convert.ToString(dr["CDDSCCAMPO"]),
                Obrigatorio = Convert.ToString(dr["CDOBRIGATORIO"]) == "S",
                Exibir = Convert.ToString(dr["CDEXIBIR"]) == "S"
            };
        }


        /// <summary>
        /// Returns the history sequence number from the output slot; it is passed as pNrSeqHist
        /// when recording the detail history.
        /// </summary>
        public int IncluirHistoricoCamposObrigatorios(int pID, int pNrSeq, DateTime pDataAlt, string pLoginUsuario)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[]  { pID, pNrSeq, pDataAlt, pLoginUsuario, 0 };

            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPOS_OBRIGATORIOS_HIST_INCLUIR, ref param);

            return Convert.ToInt32(param[param.Length - 1]);
        }

        public void IncluirHistoricoCamposObrigatoriosDetalhes(int pID, int pNrSeq, int pNrSeqHist)
        {
            // Monta array de parâmetros de acordo com a procedure
            object[] param = new object[] { pID, pNrSeq, pNrSeqHist };

            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPOS_OBRIGATORIOS_DETALHES_HIST_INCLUIR, ref param);
        }

}
}
