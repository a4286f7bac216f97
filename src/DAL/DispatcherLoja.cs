#region Comentario

// {[VERSION]=[4.0.0.0]}
// {[CONTENT]=[CARTÃO]}
// {[NOMECLASSE]=[DispatcherLoja]}
// {[DESCRICAO]=[DispatcherLoja]}
// {[OPERACAO]=[DAL]}
// {[TABELAS]=[LOJA]}

#endregion

using System;
using System.Data;
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.DML;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Util;
using TiposAcesso = IXTEREN.Acesso.DML.TiposAcesso;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Data-access class for store (Loja) records. Every method packs its arguments into a
    /// positional Object[] and passes it to AcessoTabelasIXTEREN with one of the procedure names
    /// below. It then either maps the returned rows through PreencherDataSetLoja or reads an output
    /// value from the array's last slot after the call. Query methods return null, not an empty
    /// collection, when the procedure yields no table or no rows, so callers must check for null.
    /// GetDataSetToCSV is the exception: it returns the raw DataSet instead of mapped objects.
    /// </summary>
    internal class DispatcherLoja : DispatcherBaseJD, IExtrairDadosCSV, IDispatcherLoja
    {
        #region Stored Procedures

        // ReSharper disable InconsistentNaming
        private const String PROC_LOJA_CONSULTA_CODIGO           = "IXTEREN_SP_LOJACONSULTA_CODIGO";
        /// <summary>
        /// Each procedure name below is used by exactly one method, except the paginated one, which
        /// serves both the page query and the row count.
        /// </summary>
        private const String PROC_LOJA_CONSULTA_DESCRICAO        = "IXTEREN_SP_LOJACONSULTA_DESCRICAO";
        private const String PROC_LOJA_CONSULTA_CNPJ             = "IXTEREN_SP_LOJACONSULTA_CNPJ";
        private const String PROC_LOJA_CONSULTA_USUARIO          = "IXTEREN_SP_LOJACONSULTA_USUARIO";
        private const String PROC_LOJA_PRODUTO_CONSULTA_USUARIO  = "IXTEREN_SP_LOJAPRODUTOCONSULTA_USUARIO_V2";
        private const String PROC_LOJA_PRODUTO_CONSULTA_OPERADOR = "IXTEREN_SP_LOJAPRODUTOCONSULTA_OPERADOR";
        private const String PROC_LOJA_CONSULTA_PROMOTORA        = "IXTEREN_SP_LOJACONSULTA_PROMOTORA";
        private const String PROC_LOJA_DATASET_CSV               = "IXTEREN_SP_LOJA_DATASET_CSV_V1";
        private const String PROC_LOJA_INCLUIR                   = "IXTEREN_SP_LOJA_INCLUIR";
        private const String PROC_LOJA_ALTERAR                   = "IXTEREN_SP_LOJA_ALTERAR";
        private const String PROC_LOJA_ALTERARSTATUS             = "IXTEREN_SP_LOJA_ALTERARSTATUS";
        /// <summary>
        /// Shared by ConsultarLoja_ListaPaginada and ConsultarLoja_QtdListaPaginada; the "N" or "S"
        /// value in their argument arrays chooses between returning a page of rows and returning
        /// only a total.
        /// </summary>
        private const String PROC_LOJA_CONSULTA_PAGINADA_USUARIO = "IXTEREN_SP_LOJACONSULTA_PAG_USUARIO";
        // ReSharper restore InconsistentNaming

        #endregion

        #region Construtores

        /// <summary>
        /// Construtor.
        /// </summary>
        public DispatcherLoja()
        {
        }

        #endregion

        #region  IDispatcher

        /// <summary>
        /// Realiza a consulta da Loja pelo código, ou seja, identificador da tabela.
        /// </summary>
        /// <param name="pCodigoLoja">Código da loja</param>
        public Loja ConsultarLoja_Codigo(Int32 pCodigoLoja)
        {
            Loja         loja     = null;
            Object[]     camposBD = { pCodigoLoja };
            // The array is passed by ref so the same array can carry values back; this lookup uses
            // only the returned DataSet.
            DataSet      dsLoja   = AcessoTabelasIXTEREN.ObterRegistros(PROC_LOJA_CONSULTA_CODIGO, ref camposBD);
            // Both checks are needed: a DataSet with no table and one with an empty first table
            // both leave loja null, so an unknown code returns null instead of throwing.
            if (dsLoja.Tables.Count > 0 && dsLoja.Tables[0].Rows.Count > 0)
            {
                // Only the first row is mapped; any further rows the procedure returns are
                // ignored.
                loja = PreencherDataSetLoja(dsLoja.Tables[0].Rows[0]);
            }

            return loja;
        }

        /// <summary>
        /// Retorna a descrição da loja de acordo com o código passado como parâmetro
        /// </summary>
        /// <param name="pCodigoLoja">Código da loja</param>
        public String ConsultarDescricaoLoja(Int32 pCodigoLoja)
        {
            String loja = String.Empty;

            // The second slot is an output placeholder: an 80-character blank string goes in, and
            // the description is read back from that same position after the call.
            Object[] camposBD = { pCodigoLoja, String.Empty.PadLeft(80, ' ') };

            // The returned DataSet is discarded; only the array written back through ref is used
            // here.
            AcessoTabelasIXTEREN.ObterRegistros(PROC_LOJA_CONSULTA_DESCRICAO, ref camposBD);
            // Reads the last slot, which is the placeholder above. If the call leaves it
            // untouched, the result is the 80 blanks, and a DBNull there becomes an empty string
            // through Convert.ToString.
            loja = Convert.ToString(camposBD[camposBD.Length - 1]);

            return loja;
        }

        /// <summary>
        /// Realiza a consulta da Loja pelo código do CNPJ;
        /// </summary>
        /// <param name="pCNPJ">Nº CNPJ da loja</param>
        /// <returns></returns>
        public Lojas ConsultarLoja_CNPJ(String pCNPJ)
        {
            Lojas   lojas    = null;
            Object[]  camposBD = { pCNPJ };
            DataSet dsLocaliz = AcessoTabelasIXTEREN.ObterRegistros(PROC_LOJA_CONSULTA_CNPJ, ref camposBD);
            // With no table or no rows the method returns null rather than an empty Lojas.
            if (dsLocaliz.Tables.Count > 0 && dsLocaliz.Tables[0].Rows.Count > 0)
            {
                lojas = new Lojas();
                // Several stores can share one CNPJ; each row becomes one Loja, added in the order
                // the procedure returns them.
                foreach (DataRow row in dsLocaliz.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(row));
                }
            }

            return lojas;
        }

        /// <summary>
        /// Consulta se usuário tem acesso a determinada(s) loja(s) que receberão acesso
        /// caso seja um usuário de uma matriz, ou também, caso usuário seja de uma loja específica.
        /// </summary>
        /// <param name="pCodigoOperador">Código do operador/empresa</param>
        /// <param name="pLoginUsuario">Login do usuário</param>
        /// <param name="pSituacao">Situação da loja(s)</param>
        /// <returns></returns>
        public Lojas ConsultarLoja_Usuario(Int32 pCodigoOperador, String pLoginUsuario, TiposCartao.TipoSituacao pSituacao)
        {
            Lojas   lojas    = null;
            // The situation enum is converted by TiposCartao.ConverterTipoSituacao before the
            // call. The values go in the order operator code, login, situation, because the array
            // is matched to the procedure by position.
            Object[]  camposBD = { pCodigoOperador, pLoginUsuario, TiposCartao.ConverterTipoSituacao(pSituacao) };
            DataSet dsLocaliz = AcessoTabelasIXTEREN.ObterRegistros(PROC_LOJA_CONSULTA_USUARIO, ref camposBD);
            if (dsLocaliz.Tables.Count > 0 && dsLocaliz.Tables[0].Rows.Count > 0)
            {
                lojas = new Lojas();
                foreach (DataRow row in dsLocaliz.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(row));
                }
            }

            return lojas;

        }

        /// <summary>
        /// Lists stores for an operator code and login through the operator product procedure. Rows
        /// are mapped by the same PreencherDataSetLoja as every other lookup, so this procedure's
        /// result must carry every LO column that method reads. No rows gives null.
        /// </summary>
        public Lojas ConsultarLojaProdutos_Operador(Int32 pCodigoOperador, String pLoginUsuario)
        {
            Lojas   lojas    = null;
            Object[]  camposBD = { pCodigoOperador, pLoginUsuario };
            DataSet dsLocaliz = AcessoTabelasIXTEREN.ObterRegistros(PROC_LOJA_PRODUTO_CONSULTA_OPERADOR, ref camposBD);
            if (dsLocaliz.Tables.Count > 0 && dsLocaliz.Tables[0].Rows.Count > 0)
            {
                lojas = new Lojas();
                foreach (DataRow row in dsLocaliz.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(row));
                }
            }

            return lojas;
        }

        /// <summary>
        /// Consulta as lojas vinculadas à promotora.
        /// </summary>
        /// <param name="pCodigoPromotora">Código da promotora</param>
        /// <returns></returns>
        public Lojas ConsultarLojasPromotora(Int32 pCodigoPromotora)
        {
            Lojas   lojas    = null;
            Object[]  camposBD = { pCodigoPromotora };
            // Same null-on-empty contract as the other list lookups: a filled Lojas or null.
            DataSet dsLocaliz = AcessoTabelasIXTEREN.ObterRegistros(PROC_LOJA_CONSULTA_PROMOTORA, ref camposBD);
            if (dsLocaliz.Tables.Count > 0 && dsLocaliz.Tables[0].Rows.Count > 0)
            {
                lojas = new Lojas();
                foreach (DataRow row in dsLocaliz.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(row));
                }
            }

            return lojas;

        }


        /// <summary>
        /// Consulta se usuário tem acesso a determinada(s) loja(s) que receberão acesso
        /// caso seja um usuário de uma matriz, ou também, caso usuário seja de uma loja específica.
        /// </summary>
        /// <param name="pLoginUsuario">Login do usuário</param>
        /// <param name="pCodigoPromotora">Código da Promotora</param>
        /// <returns></returns>
        public Lojas ConsultarLojaProdutos_Usuario(String pLoginUsuario, Int32 pCodigoPromotora)
        {
            Lojas   lojas    = null;
            // Login goes first, then the promotora code; this order must follow the procedure's
            // positional parameters.
            Object[]  camposBD = { pLoginUsuario, pCodigoPromotora };
            DataSet dsLocaliz = AcessoTabelasIXTEREN.ObterRegistros(PROC_LOJA_PRODUTO_CONSULTA_USUARIO, ref camposBD);
            if (dsLocaliz.Tables.Count > 0 && dsLocaliz.Tables[0].Rows.Count > 0)
            {
                lojas = new Lojas();
                foreach (DataRow row in dsLocaliz.Tables[0].Rows)
                {
                    lojas.Add(PreencherDataSetLoja(row));
                }
            }

            return lojas;

        }

        /// <summary>
        /// Realiza a inclusão da Loja e retorna o codigo da loja caso realizado com sucesso.
        /// </summary>
        /// <param name="pLoja">Informações da loja para incluir</param>
        /// <returns></returns>
        public Int32 IncluirLoja(Loja pLoja)
        {
            // Values are bound by position, so this order must match the insert procedure's
            // parameter list exactly, and a new field must go in at the matching index.
            // OperadorLoja, EnderecoComercial, TelefoneComercial, TelefoneCelular and
            // DadosCadastro must be non-null, or building the array throws. Booleans are sent as
            // "S" or "N". The trailing 0 is the slot from which the new store code is read.
            Object[] dados = {
                pLoja.OperadorLoja.Codigo,
                pLoja.NomeLoja,
                Tipos.ConverterTipoPessoa(pLoja.TipoPessoa),
                pLoja.CNPJ,
                pLoja.Porte,
                pLoja.SituacaoCadastral,
                pLoja.Observacao,

                pLoja.EnderecoComercial.CEP,
                pLoja.EnderecoComercial.Logradouro,
                pLoja.EnderecoComercial.Numero,
                pLoja.EnderecoComercial.Complemento,
                pLoja.EnderecoComercial.Bairro,
                pLoja.EnderecoComercial.Cidade,
                pLoja.EnderecoComercial.UF,

                pLoja.TelefoneComercial.DDD,
                pLoja.TelefoneComercial.NumeroTelefone,

                pLoja.TelefoneCelular.DDD,
                pLoja.TelefoneCelular.NumeroTelefone,

                pLoja.Email,

                pLoja.NomeBeneficiario,
                pLoja.CGCBeneficiario,
                pLoja.NumeroBanco,
                pLoja.NumeroAgencia,
                pLoja.NumeroDVAgencia,
                pLoja.NumeroConta,
                pLoja.NumeroDVConta,

                (pLoja.LojaBalcao ? "S" : "N"),
                (pLoja.BloqueiaNaoPerturbe ? "S" : "N"),
                pLoja.DadosCadastro.UsuarioInclusao,
                0
            };


            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_LOJA_INCLUIR, ref dados);

            // The new code is taken from the last slot. If the call leaves the 0 in place, 0 is
            // returned; a DBNull there makes Convert.ToInt32 throw InvalidCastException.
            return Convert.ToInt32(dados[dados.Length - 1]);
        }

        /// <summary>
        /// Grava alterações nas Lojas pelo código da loja
        /// </summary>
        /// <param name="pLoja">Informações da loja para alterar</param>
        public void AlterarLoja(Loja pLoja)
        {
            // Starts with pLoja.Codigo to identify the row. Unlike the insert, this array sends
            // PossuiAcessoScore and CodigoPlano but not TipoPessoa or CNPJ, so those two cannot be
            // changed through this method. No output slot is appended and nothing is read back.
            Object[] dados = {
                pLoja.Codigo,
                pLoja.OperadorLoja.Codigo,
                pLoja.NomeLoja,
                pLoja.Porte,
                pLoja.SituacaoCadastral,
                pLoja.Observacao,
                pLoja.EnderecoComercial.CEP,
                pLoja.EnderecoComercial.Logradouro,
                pLoja.EnderecoComercial.Numero,
                pLoja.EnderecoComercial.Complemento,
                pLoja.EnderecoComercial.Bairro,
                pLoja.EnderecoComercial.Cidade,
                pLoja.EnderecoComercial.UF,
                pLoja.TelefoneComercial.DDD,
                pLoja.TelefoneComercial.NumeroTelefone,
                pLoja.TelefoneCelular.DDD,
                pLoja.TelefoneCelular.NumeroTelefone,

                pLoja.Email,

                pLoja.NomeBeneficiario,
                pLoja.CGCBeneficiario,
                pLoja.NumeroBanco,
                pLoja.NumeroAgencia,
                pLoja.NumeroDVAgencia,
                pLoja.NumeroConta,
                pLoja.NumeroDVConta,
                (pLoja.PossuiAcessoScore ? "S" : "N"),
                pLoja.CodigoPlano,

                (pLoja.LojaBalcao ? "S" : "N"),
                (pLoja.BloqueiaNaoPerturbe ? "S" : "N"),

                pLoja.DadosCadastro.UsuarioAlteracao
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_LOJA_ALTERAR, ref dados);

        }

        /// <summary>
        /// Altera status da loja
        /// </summary>
        /// <param name="pCodigoLoja">Código da loja</param>
        /// <param name="pStatus">Status da loja</param>
        public void AlterarStatus(Int32 pCodigoLoja, TiposCartao.TipoSituacao pStatus)
        {
            // Status goes through the same TiposCartao.ConverterTipoSituacao used for the
            // situation filter in ConsultarLoja_Usuario, so the value written matches the value
            // filtered on.
            Object[] dados = {
                                 pCodigoLoja,
                                 TiposCartao.ConverterTipoSituacao(pStatus)
                             };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_LOJA_ALTERARSTATUS, ref dados);

        }





        /// <summary>
        /// Fetches one page of stores that match the filters. The array has the same shape as in
        /// ConsultarLoja_QtdListaPaginada: ten filter values, a flag, start row, max rows and a
        /// trailing slot. Here the flag is "N" and the trailing 0 is never read back; only the
        /// returned rows are mapped, and an empty page gives null.
        /// </summary>
        public Lojas ConsultarLoja_ListaPaginada(String pLoginUsuario, Int32 pCodigo, String pCpfCnpj, String pFiltroNome, String pFiltroCidade, String pCodigoMatriz, String pCodigoPromotora, String pCodigoGerente, String pCodigoOperador, String pStatus, Int32 pStartRow, Int32 pMaxRows)
        {
            Lojas   retList  = null;
            Object[]  camposBD = { pLoginUsuario,
                                   pCodigo,
                                   pCpfCnpj,
                                   pFiltroNome,
                                   pFiltroCidade,
                                   pCodigoMatriz,
                                   pCodigoPromotora,
                                   pCodigoGerente,
                                   pCodigoOperador,
                                   pStatus,
                                   "N",
                                   pStartRow,
                                   pMaxRows,
                                   0 };
            DataSet dsRetorno = AcessoTabelasIXTEREN.ObterRegistros(PROC_LOJA_CONSULTA_PAGINADA_USUARIO, ref camposBD);
            if (dsRetorno.Tables.Count > 0 && dsRetorno.Tables[0].Rows.Count > 0)
            {
                retList = new Lojas();
                foreach (DataRow row in dsRetorno.Tables[0].Rows)
                {
                    retList.Add(PreencherDataSetLoja(row));
                }
            }

            return retList;
        }

        /// <summary>
        /// Counts the stores that match the same ten filters by calling the paginated procedure
        /// with flag "S" and zeros for start row and max rows. Pass the same filter values used for
        /// the page calls so the total agrees with the pages.
        /// </summary>
        public Int32 ConsultarLoja_QtdListaPaginada(String pLoginUsuario, Int32 pCodigo, String pCpfCnpj, String pFiltroNome, String pFiltroCidade, String pCodigoMatriz, String pCodigoPromotora, String pCodigoGerente, String pCodigoOperador, String pStatus)
        {
            Object[]  camposBD        = { pLoginUsuario, pCodigo, pCpfCnpj, pFiltroNome, pFiltroCidade, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pStatus, "S", 0, 0, 0 };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_LOJA_CONSULTA_PAGINADA_USUARIO, ref camposBD);

            // Whatever the procedure leaves in the last slot is returned; for example, 37 left
            // there gives a count of 37, while DBNull makes Convert.ToInt32 throw.
            return Convert.ToInt32(camposBD[camposBD.Length - 1]);
        }

        #endregion


        #region Métodos Privados

        /// <summary>
        /// Preenche o objeto Loja com os valores da tabela Loja
        /// </summary>
        /// <param name="dr">Row do DataTable com os dados da loja</param>
        /// <returns></returns>
        private Loja PreencherDataSetLoja(DataRow dr)
        {
            // Maps one row to a Loja by column name. A missing column makes the DataRow indexer
            // throw ArgumentException, so every procedure whose rows come through here must return
            // all of these columns. The nested initializers such as OperadorLoja = { ... } set
            // members on sub-objects the new Loja already holds; they do not create new ones.
            // Flags become true only when the text equals Constantes.CondicaoSim. DBNull text
            // columns become empty strings, but DBNull in LOCODPLANO or either date column makes
            // Convert throw.
            Loja DsLoja = new Loja
                        {
                            OperadorLoja =
                                {
                                    Codigo       = Caracter.StrZ(Convert.ToString(dr["LOCODOPE"]), 6),
                                    NomeOperador = Convert.ToString(dr["OPNOMEOPE"])
                                },
                            Codigo        = Caracter.StrZ(Convert.ToString(dr["LOCODLOJA"]), 6),
                            NomeLoja      = Convert.ToString(dr["LONOMELOJA"]),
                            TipoPessoa    = Tipos.ConverterTipoPessoa(Convert.ToString(dr["LOTPFJ"])),
                            CNPJ          = Convert.ToString(dr["LOCNPJ"]),
                            Porte         = Convert.ToString(dr["LOPORTE"]),
                            SituacaoCadastral = Convert.ToString(dr["LOSITCAD"]),
                            Observacao        = Convert.ToString(dr["LOOBSERVACAO"]),

                            EnderecoComercial =
                                {
                                    CEP         = Convert.ToString(dr["LOCEPCOM"]),
                                    Logradouro  = Convert.ToString(dr["LOENDCOM"]),
                                    Numero      = Convert.ToString(dr["LONRENDCOM"]),
                                    Complemento = Convert.ToString(dr["LOCMPLTOCOM"]),
                                    Bairro      = Convert.ToString(dr["LOBAICOM"]),
                                    Cidade      = Convert.ToString(dr["LOCIDCOM"]),
                                    UF          = Convert.ToString(dr["LOUFCOM"])
                                },

                            TelefoneComercial =
                                {
                                    DDD            = Convert.ToString(dr["LODDDCOM"]),
                                    NumeroTelefone = Convert.ToString(dr["LOFONECOM"])
                                },

                            TelefoneCelular =
                                {
                                    DDD            = Convert.ToString(dr["LODDDCEL"]),
                                    NumeroTelefone = Convert.ToString(dr["LOFONECEL"])
                                },

                            Email            = Convert.ToString(dr["LOEMAIL"]),

                            NomeBeneficiario = Convert.ToString(dr["LOBNFNOME"]),
                            CGCBeneficiario  = Convert.ToString(dr["LOBNFCGC"]),
                            NumeroBanco      = Convert.ToString(dr["LONRBCO"]),
                            NumeroAgencia    = Convert.ToString(dr["LONRAGE"]),
                            NumeroDVAgencia  = Convert.ToString(dr["LODVAGE"]),
                            NumeroConta      = Convert.ToString(dr["LONRCC"]),
                            NumeroDVConta    = Convert.ToString(dr["LODVCC"]),
                            PossuiAcessoScore = Convert.ToString(dr["LOACESCORE"]) == Constantes.CondicaoSim,
                            CodigoPlano     = Convert.ToInt32(dr["LOCODPLANO"]),

                            LojaBalcao               = (Convert.ToString(dr["LOBALCAO"]) == Constantes.CondicaoSim),
                            BloqueiaNaoPerturbe      = (Convert.ToString(dr["LOBLQNAOPERT"]) == Constantes.CondicaoSim),


                            Ativo            = (Convert.ToString(dr["LOATIVO"]) == Constantes.CondicaoSim),

                            DadosCadastro =
                                {
                                    DataDeCadastro = Convert.ToDateTime(dr["LODTCAD"]),
                                    UsuarioInclusao = Convert.ToString(dr["LOUSUCAD"]),
                                    DataDeAlteracao = Convert.ToDateTime(dr["LODTALT"]),
                                    UsuarioAlteracao = Convert.ToString(dr["LOUSUALT"])
                                }
                        };

            return DsLoja;
        }

        #endregion

        /// <summary>
        /// Returns the CSV procedure's DataSet as received, for the IExtrairDadosCSV contract, with
        /// no row checks, mapping or null conversion.
        /// </summary>
        public DataSet GetDataSetToCSV(String pLoginUsuario)
        {
            Object[] camposBD = { pLoginUsuario };

            return AcessoTabelasIXTEREN.ObterRegistros(PROC_LOJA_DATASET_CSV, ref camposBD);
        }
    }
}
