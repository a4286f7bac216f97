/*
 * Reads and writes campaigns, their views and read confirmations, and campaign types through
 * stored procedures. Every call passes a positional object array whose order must match the
 * procedure. Methods that return a number read it from the last array slot after
 * ExecutarRequisicao, because the array is passed by ref. Row queries share one mapper, and list
 * queries return null rather than an empty collection when no rows come back. Booleans travel as
 * "S" or "N" in both directions.
 */
using IXTEREN.Cartao.DML;
using System;
using System.Data;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherCampanhas : DispatcherBaseJD, IDispatcherCampanhas
    {
        #region Constantes - Nome procedures
        /// <summary>
        /// The argument arrays below are built for these exact procedure names, so pointing a
        /// constant at another procedure means rechecking the parameter order and count.
        /// </summary>
        private const string PROC_CAMPANHAS_CONSULTAR_USUARIO = "IXTEREN_SP_CAMPANHAS_CONSULTAR_USUARIO_V5";
        private const string PROC_CAMPANHAS_CONSULTAR_CODIGO = "IXTEREN_SP_CAMPANHAS_CONSULTAR_CODIGOV2";
        private const string PROC_CAMPANHAS_CONSULTAR_VIGENTE = "IXTEREN_SP_CAMPANHAS_CONSULTAR_VIGENTE_V6";
        private const string PROC_CAMPANHAS_CONSULTAR_PAGINADA = "IXTEREN_SP_CAMPANHAS_PAGV2";
        private const string PROC_CAMPANHAS_INCLUIR = "IXTEREN_SP_CAMPANHAS_INCLUIRV2";
        private const string PROC_CAMPANHAS_VISUALIZACAO_INCLUIR = "IXTEREN_SP_CAMPANHAS_VISUALIZACAO_INCLUIR";
        private const string PROC_CAMPANHAS_CONFIRMACAO_INCLUIR = "IXTEREN_SP_CAMPANHAS_CONFIRMACAO_INCLUIR";
        private const string PROC_CAMPANHAS_ALTERAR = "IXTEREN_SP_CAMPANHAS_ALTERARV2";
        private const string PROC_CAMPANHAS_TIPO_CONSULTAR = "IXTEREN_SP_CAMPANHAS_TIPO_CONSULTAR";
        private const string PROC_CAMPANHAS_TIPO_INCLUIR = "IXTEREN_SP_CAMPANHAS_TIPO_INCLUIR";
        private const string PROC_CAMPANHAS_TIPO_EXCLUIR = "IXTEREN_SP_CAMPANHAS_TIPO_EXCLUIR";
        private const string PROC_CAMPANHAS_CONFIRMACAO_CONSULTAR = "IXTEREN_SP_CAMPANHAS_CONFIRMACAO_CONSULTAR";


        #endregion

        /// <summary>
        /// Returns the integer found in the last array slot after the call, where the trailing 0
        /// was placed; with 14 values that slot is param[13].
        /// </summary>
        public int IncluirCampanha(Campanha pCampanha)
        {
            // Obrigatorio and ApenasDownload are sent as "S" or "N", the same flags
            // PreencherDataSetCampanha turns back into booleans.
            object[] param = new object[] { pCampanha.CodigoPromotora,
                                            pCampanha.Nome,
                                            pCampanha.IntervaloExibicao,
                                            pCampanha.ExtensaoArquivo,
                                            pCampanha.AcessoCampanha,
                                            pCampanha.DataVigenciaIni,
                                            pCampanha.DataVigenciaFim,
                                            pCampanha.CodigoTipoCampanha,
                                            pCampanha.Obrigatorio ? "S" : "N",
                                            pCampanha.ApenasDownload ? "S" : "N",
                                            pCampanha.NomeArquivoOriginal,
                                            pCampanha.LoginCadastro,
                                            pCampanha.Descricao,
                                            0 };

            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPANHAS_INCLUIR, ref param);

            return Convert.ToInt32(param[param.Length - 1]);
        }

        /// <summary>
        /// Sends the campaign id, the login and the current local time to the view procedure;
        /// nothing is read back.
        /// </summary>
        public void IncluirVisualizacaoCampanha(int pIDCampanha, string pLoginUsuario)
        {
            object[] param = new object[] { pIDCampanha,
                                            pLoginUsuario,
                                            DateTime.Now
                                            };

            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPANHAS_VISUALIZACAO_INCLUIR, ref param);
        }

        /// <summary>
        /// Same shape as the view insert, but sent to the confirmation procedure.
        /// </summary>
        public void IncluirConfirmacaoCampanha(int pIDCampanha, string pLoginUsuario)
        {
            object[] param = new object[] { pIDCampanha,
                                            pLoginUsuario,
                                            DateTime.Now
                                            };

            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPANHAS_CONFIRMACAO_INCLUIR, ref param);
        }

        /// <summary>
        /// Unlike the insert, the ID comes first and there is no trailing slot, so nothing is read
        /// back. All other values keep the insert's order, including the "S"/"N" flags.
        /// </summary>
        public void AlterarCampanha(Campanha pCampanha)
        {
            object[] param = new object[] { pCampanha.ID,
                                            pCampanha.CodigoPromotora,
                                            pCampanha.Nome,
                                            pCampanha.IntervaloExibicao,
                                            pCampanha.ExtensaoArquivo,
                                            pCampanha.AcessoCampanha,
                                            pCampanha.DataVigenciaIni,
                                            pCampanha.DataVigenciaFim,
                                            pCampanha.CodigoTipoCampanha,
                                            pCampanha.Obrigatorio ? "S" : "N",
                                            pCampanha.ApenasDownload ? "S" : "N",
                                            pCampanha.NomeArquivoOriginal,
                                            pCampanha.LoginCadastro,
                                            pCampanha.Descricao
                                            };

            // Chamar procedure alteração
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPANHAS_ALTERAR, ref param);
        }

        public Campanhas ConsultarCampanhaVigente(string pLoginUsuario, int pTipoComunicado)
        {
            // Today's date is sent as a "yyyy-MM-dd" string with no time part, so calls made on
            // the same day send the same value whatever the hour.
            object[] param = new object[] { pLoginUsuario,
                                            pTipoComunicado,
                                            DateTime.Now.Date.ToString("yyyy-MM-dd")
                                            };

            // Executa a procedure de consulta com os params informados
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPANHAS_CONSULTAR_VIGENTE, ref param);

            // Stays null when there are no rows, so callers must check for null rather than for an
            // empty list.
            Campanhas campanhas = null;

            // Verifica se houve algum retorno na procedure
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                campanhas = new Campanhas();

                // Percorre as linhas do retorno e preenche as campanhas
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    campanhas.Add(PreencherDataSetCampanha(dr));
                }
            }

            return campanhas;
        }

        /// <summary>
        /// Returns the DataSet without mapping, so the caller depends directly on the procedure's
        /// column layout.
        /// </summary>
        public DataSet ConsultarConfirmacaoDeLeitura(int pCodigoTipoCampanha, string pNomeCampanha, string pLoginUsuario, int pQtdRegistros)
        {
            object[] param = new object[] { pCodigoTipoCampanha,
                                            pNomeCampanha,
                                            pLoginUsuario,
                                            pQtdRegistros
                                            };

            // Executa a procedure de consulta com os params informados
            return AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPANHAS_CONFIRMACAO_CONSULTAR, ref param);
        }

        /// <summary>
        /// Maps only the first row of the first table and returns null when the procedure returns
        /// no rows.
        /// </summary>
        public Campanha ConsultarCampanhaCodigo(int pIDCampanha)
        {
            object[] param = new object[] { pIDCampanha };

            // Chamar procedure consulta
            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPANHAS_CONSULTAR_CODIGO, ref param);

            Campanha campanha = null;

            // Verifica se houve algum retorno na procedure
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // Obtém o registro retornado da procedure de consulta
                DataRow dr = ds.Tables[0].Rows[0];

                campanha = PreencherDataSetCampanha(dr);
            }

            return campanha;
        }

        /// <summary>
        /// Same null-when-empty rule as the current-campaign query; rows are added in the order the
        /// procedure returns them.
        /// </summary>
        public Campanhas ConsultarCampanhasUsuario(string pLoginUsuario)
        {
            object[] param = new object[] { pLoginUsuario };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPANHAS_CONSULTAR_USUARIO, ref param);

            Campanhas campanhas = null;

            // Verifica se houve algum retorno na procedure
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                campanhas = new Campanhas();

                // Percorre as linhas do retorno e preenche as campanhas
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    campanhas.Add(PreencherDataSetCampanha(dr));
                }
            }

            return campanhas;
        }

        /// <summary>
        /// Shares its procedure with ConsultarCampanha_QtdListaPaginada. This call sends "N" as the
        /// third argument along with pStartRow and pMaxRows, and reads the rows of the returned
        /// DataSet.
        /// </summary>
        public Campanhas ConsultarCampanha_ListaPaginada(int pCodigoPromotora, int pTipoFiltro, int pStartRow, int pMaxRows)
        {
            object[] param = new object[] { pCodigoPromotora,
                                            pTipoFiltro,
                                            "N",
                                            pStartRow,
                                            pMaxRows,
                                            0
                                          };                     

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPANHAS_CONSULTAR_PAGINADA, ref param);

            Campanhas campanhas = null;

            // Verifica se houve algum retorno na procedure
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                campanhas = new Campanhas();

                // Percorre as linhas do retorno e preenche as campanhas
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    campanhas.Add(PreencherDataSetCampanha(dr));
                }
            }

            return campanhas;
        }


        /// <summary>
        /// Calls the paged procedure with "S" as the flag and zeros for start and size. It uses
        /// ExecutarRequisicao instead of ObterRegistros and returns the integer left in the sixth
        /// slot, param[5].
        /// </summary>
        public int ConsultarCampanha_QtdListaPaginada(int pCodigoPromotora, int pTipoFiltro)
        {
            object[] param = new object[] { pCodigoPromotora,
                                            pTipoFiltro,
                                            "S",
                                            0,
                                            0,
                                            0
                                          };

            // Chamar procedure consulta da quantidade
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPANHAS_CONSULTAR_PAGINADA, ref param);

            return Convert.ToInt32(param[param.Length - 1]);
        }

        public CampanhasTipo ConsultarTiposCampanha()
        {
            // The procedure takes no arguments, so an empty array is passed; the method returns
            // null when no rows come back.
            object[] param = new object[] { };

            DataSet ds = AcessoTabelasIXTEREN.ObterRegistros(PROC_CAMPANHAS_TIPO_CONSULTAR, ref param);

            CampanhasTipo campanhasTipo = null;

            // Verifica se houve algum retorno na procedure
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                campanhasTipo = new CampanhasTipo();

                // Percorre as linhas do retorno e preenche os tipos de campanha
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    campanhasTipo.Add(new CampanhaTipo
                    {
                        Codigo = Convert.ToInt32(dr["CTCODTPCAMP"]),
                        Descricao = Convert.ToString(dr["CTDESCR"])
                    });
                }
            }

            return campanhasTipo;
        }

        /// <summary>
        /// The current, by-code, per-user and paged queries all use this mapper, so each of their
        /// procedures must return every column here, including CTDESCR and VISUALIZADO; a missing
        /// column makes the DataRow indexer throw. A flag is true only for the exact string "S";
        /// any other value, including lowercase "s", gives false.
        /// </summary>
        private Campanha PreencherDataSetCampanha(DataRow dr)
        {
            // Instância campanha
            return new Campanha
            {
                ID = Convert.ToInt32(dr["CAID"]),
                CodigoPromotora = Convert.ToInt32(dr["CACODPROM"]),
                Nome = Convert.ToString(dr["CANOME"]),
                IntervaloExibicao = Convert.ToInt32(dr["CATMPEXIB"]),
                ExtensaoArquivo = Convert.ToString(dr["CAEXTARQ"]),
                AcessoCampanha = Convert.ToString(dr["CAEXBPARA"]),
                DataVigenciaIni = Convert.ToDateTime(dr["CADTINI"]),
                DataVigenciaFim = Convert.ToDateTime(dr["CADTFIM"]),
                CodigoTipoCampanha = Convert.ToInt32(dr["CACODTPCAMP"]),
                DescricaoTipoCampanha = Convert.ToString(dr["CTDESCR"]),
                Obrigatorio = Convert.ToString(dr["CAOBRIG"]) == "S",
                Visualizado = Convert.ToString(dr["VISUALIZADO"]) == "S",
                ApenasDownload = Convert.ToString(dr["CADOWNLOAD"]) == "S",
                NomeArquivoOriginal = Convert.ToString(dr["CANOMEARQ"]),
                DataCadastro = Convert.ToDateTime(dr["CADTCAD"]),
                LoginCadastro = Convert.ToString(dr["CAUSUCAD"]),
                Descricao = Convert.ToString(dr["CADESCRICAO"])
            };
        }

        // Incluir Tipo Campanha
        public void IncluirTiposCampanha(string pDescricao)
        {
            // The type-insert procedure receives two values in order: the description, then 0.
            object[] param = new object[] { pDescricao, 0 };
            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPANHAS_TIPO_INCLUIR, ref param);
        }

        // Excluir Tipo Campanha
        public void ExcluirTiposCampanha(int pCodigoTipoCampanha)
        {
            // Deletes by type code alone; this method does nothing to campaigns that still use
            // that code.
            object[] param = new object[] { pCodigoTipoCampanha };
            // Chamar procedure exclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CAMPANHAS_TIPO_EXCLUIR, ref param);
        }

    }
}
